/*
 * Turns an offer's payment info into a FastSpring checkout link: the offer's product is mapped to
 * its canonical product id, and the payment session id is used both as the referrer and as the
 * analytics session.
 */
using Monetization.Payments;

namespace ProductUpdater.Services
{
    /// <summary>The FastSpring link of an offer, its referrer naming the payment session.</summary>
    public class ProductUpdaterFastSpringLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var offer = paymentInfo.Offer;
            var payment = FastSpringPayment.CreatePayment(OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(offer.Product), null,
                offer.TotalPrice, paymentInfo.PaymentSessionId.ToString(), offer.Currency.ToCurrencyCode(), offer.Coupon);
            payment.AnalyticSessionGuid = paymentInfo.PaymentSessionId;
            return payment.GenerateLink();
        }
    }
}
