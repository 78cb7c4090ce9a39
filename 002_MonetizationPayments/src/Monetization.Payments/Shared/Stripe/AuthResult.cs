/*
 * Result of a card authorization: token, status and diagnostic text.
 */
namespace Monetization.Payments.Stripe
{
    public class AuthResult
    {
        public string Token { get; set; }
        public StripeOperationStatus Status { get; set; }
        public string Diagnostics { get; set; }
    }
}
