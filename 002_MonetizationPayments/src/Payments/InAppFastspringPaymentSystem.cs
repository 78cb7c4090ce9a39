/*
 * Pays an offer by generating its link, reporting the payment session to analytics when a sender
 * exists, and then passing the link with the offer's pack, type and product to an in-app opener,
 * not to an external URL opener.
 */
using Common.Tools;

namespace Monetization.Payments
{
    public class InAppFastspringPaymentSystem : IPaymentSystem
    {
        private readonly ILinkGenerator _linkGenerator;
        private readonly IWebPaymentAnalyticsSender _paymentAnalyticsSender;
        private readonly IInAppOpener _inAppOpener;

        public InAppFastspringPaymentSystem(ILinkGenerator linkGenerator, IWebPaymentAnalyticsSender paymentAnalyticsSender, IInAppOpener inAppOpener)
        {
            _linkGenerator = linkGenerator;
            _paymentAnalyticsSender = paymentAnalyticsSender;
            _inAppOpener = inAppOpener;
        }

        public void Pay(IPaymentInfo paymentInfo)
        {
            string paymentLink = _linkGenerator.GenerateLinkFor(paymentInfo);

            // The null-conditional call makes the analytics sender optional; the link generator
            // and in-app opener have no such guard.
            _paymentAnalyticsSender?.Send(paymentInfo.PaymentSessionId);

            _inAppOpener.OpenInApp(paymentLink, paymentInfo.Offer.Pack, paymentInfo.Offer.Type, paymentInfo.Offer.Product);
        }
    }
}
