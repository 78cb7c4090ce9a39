/*
 * Pays for an offer for a customer asynchronously, returning a PaymentResult.
 */
using System.Threading.Tasks;

namespace Monetization.Payments.Stripe
{
    public interface IStripePayments
    {
        Task <PaymentResult> Pay(IOffer offer, Customer customer);
    }
}
