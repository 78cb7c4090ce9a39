/*
 * IEvent that carries no data; its type is the signal.
 */
namespace Analytics.Events.FVC
{
    public class ReactivateKeyFailedEvent : IEvent
    {
        public ReactivateKeyFailedEvent()
        {
        }
    }
}
