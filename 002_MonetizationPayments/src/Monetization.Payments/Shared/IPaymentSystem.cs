/*
 * Starts payment for the given payment information, returning nothing to the caller.
 */
namespace Monetization.Payments
{
    public interface IPaymentSystem
    {
        void Pay(IPaymentInfo paymentInfo);
    }
}
