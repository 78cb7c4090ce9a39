/*
 * Marker interface for events, plus a variant that adds a settable send flag.
 */
namespace Analytics
{
    public interface IEvent
    {
    }

    public interface IDelayedEvent : IEvent
    {
        bool NeedToSend { get; set; }
    }
}
