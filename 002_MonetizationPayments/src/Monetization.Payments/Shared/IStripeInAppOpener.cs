/*
 * Opens a Stripe payment inside the application for the given payment information.
 */
namespace Monetization.Payments
{
    public interface IStripeInAppOpener
    {
        void OpenInApp(IPaymentInfo paymentInfo);
    }
}
