/*
 * IEvent holding one payment-system code string, stored unvalidated; null passes through.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeSpeedPackSaleEvent : IEvent
    {
        public string CodePaymentSystem { get; }

        public GiraffeSpeedPackSaleEvent(string codePaymentSystem)
        {
            CodePaymentSystem = codePaymentSystem;
        }
    }
}
