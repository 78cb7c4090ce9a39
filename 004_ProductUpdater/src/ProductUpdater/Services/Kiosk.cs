/*
 * Each call builds an unlimited super-sale Offer at a fixed price in the currency from
 * IOfferCurrencyProvider. It then pays that offer through a newly created FastSpringSystem with
 * its own executor, URL opener and link generator.
 */
using System;
using Common.Tools;
using Common.Tools.Web;
using Monetization.Payments;

namespace ProductUpdater.Services
{
    /// <summary>Orders the super-sale pack of the unsubscribe offer through FastSpring, in the user's currency.</summary>
    public class Kiosk : IKiosk
    {
        public const decimal UnsubscribeOfferPrice = 19.95m;

        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IOfferCurrencyProvider _offerCurrencyProvider;

        public Kiosk(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IOfferCurrencyProvider offerCurrencyProvider)
        {
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _offerCurrencyProvider = offerCurrencyProvider;
        }

        public void OrderUnsubscribeOffer()
        {
            // The price stays 19.95 whatever the currency, so Euro and Usd users see the same
            // number.
            var offer = new Offer(UnsubscribeOfferPrice, Products.SuperSalePack, PackType.SuperSale, OfferType.Unlimited, _offerCurrencyProvider.GetCurrency());
            var paymentSystem = new FastSpringSystem(new AsyncExecutor(), new UrlOpener(), new ProductUpdaterFastSpringLinkGenerator(), _webPaymentAnalyticsSender);
            // Each order gets a new GUID, so two calls make two separate payments.
            paymentSystem.Pay(new PaymentInfo(Guid.NewGuid(), offer));
        }
    }
}
