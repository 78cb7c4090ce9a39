/*
 * Statuses of a Stripe operation, from success and general failure to errors in specific card
 * fields.
 */
namespace Monetization.Payments.Stripe
{
    public enum StripeOperationStatus
    {
        Success,
        Fail,
        CommonStripeError,
        InvalidCardNumber,
        InvalidCVC,
        InvalidExpiryYear,
        InvalidExpiryMonth,
    }
}
