/*
 * Provides web payments for PayPal and for card checkout, each able to generate its link.
 */
namespace Common.Monetization
{
    public interface IPaymentFactory
    {
        IWebPayment GetPayPalPayment();

        IWebPayment GetCardWebPayment();
    }
}
