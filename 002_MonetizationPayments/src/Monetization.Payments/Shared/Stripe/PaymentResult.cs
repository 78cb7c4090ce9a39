/*
 * Outcome of a payment: an operation status plus diagnostic text.
 */
namespace Monetization.Payments.Stripe
{
    public class PaymentResult
    {
        public StripeOperationStatus Status { get; set; }
        public string Diagnostics { get; set; }
    }
}
