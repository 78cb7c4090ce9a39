/*
 * Low-level asynchronous Stripe HTTP calls that return raw responses for callers to interpret.
 * Card authorization takes number, expiry month, expiry year and CVC as strings, and charge or
 * subscription requests take a token.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Monetization.Payments.Stripe
{
    public interface IStripePaymentsClient
    {
        Task<HttpResponseMessage> ExecuteCardAuthorizationRequest(string number, string month, string year, string cvc);

        Task<HttpResponseMessage> ExecuteChargeRequest(string token, IOffer offer, string country, string customerEmail, string paramId);

        Task<HttpResponseMessage> ExecuteSubscriptionRequest(string token, IOffer offer, string country, string customerEmail, string paramId);
    }
}
