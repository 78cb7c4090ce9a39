/*
 * Holds already formatted strings that DirectContextualCommercePayment fills and passes to an
 * IUriProvider.
 */
namespace Monetization.Payments
{
    public class PaymentQueryParametersModel
    {
        public string ProductName { get; set; }
        public string Price { get; set; }
        public string Referrer { get; set; }
        public string Country { get; set; }
    }
}
