/*
 * IEvent and IDelayedEvent whose single member is a settable NeedToSend flag.
 */
namespace Analytics.Events.FVC
{
    public class MegaPackAdvertisingShow : IDelayedEvent, IEvent
    {
        public bool NeedToSend { get; set; }
    }
}
