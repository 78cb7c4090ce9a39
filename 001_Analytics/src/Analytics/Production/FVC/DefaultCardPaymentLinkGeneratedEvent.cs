/*
 * IEvent with no fields or state; its type alone is the signal.
 */
namespace Analytics.Events.FVC
{
    public class DefaultCardPaymentLinkGeneratedEvent : IEvent
    {
        public DefaultCardPaymentLinkGeneratedEvent()
        {
        }
    }
}
