/*
 * Outcome kinds for a payment: success, a Stripe error or another error.
 */
namespace Monetization.Payments.Stripe
{
    public enum CompletionResult
    {
        Success,
        StripeError,
        Error
    }
}
