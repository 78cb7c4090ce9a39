/*
 * Empty IEvent whose identity is its type; it carries no values.
 */
namespace Analytics.Events.FVC
{
    public class DefaultPaypalPaymentLinkGeneratedEvent :IEvent
    {
        public DefaultPaypalPaymentLinkGeneratedEvent()
        {
        }
    }
}
