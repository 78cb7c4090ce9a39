/*
 * Checks the tray mega-pack offer's prices and payment link. The test class is the remote prices
 * source and counts its fetches. They show that MegaPackTwoPricesProvider fetches nothing when
 * built, fetches once for both prices, reads the country's block, and uses its own default when no
 * prices arrive. The FastSpring link uses the canonical product ID, the price in cents, an
 * unescaped Base64 referrer with the session ID, and the offer key as coupon.
 */
using System;
using System.Text;
using Monetization.Payments;
using Newtonsoft.Json.Linq;
using ProductUpdater;
using ProductUpdater.Services;
using Xunit;

namespace Dravoto.Tests.ProductUpdater
{
    public class TrayMegaPackOfferTests : IRemotePricesGetter
    {
        private string _prices;
        private int _fetches;

        public string GetPrices()
        {
            _fetches++;
            return _prices;
        }

        [Fact]
        public void MegaPackOfferIsPricedForTheCountryAndLinksToFastSpring()
        {
            _prices = "{\"de,at\":{\"Mega\":{\"OneYear\":29.99,\"Unlimited\":69}},\"all_others\":{\"Mega\":{\"OneYear\":39.99}}}";
            var prices = new MegaPackTwoPricesProvider(this, "DE");
            // Nothing is fetched when the provider is built.
            Assert.Equal(0, _fetches);
            Assert.Equal(29.99m, prices.GetOneYearPrice());
            Assert.Equal(69m, prices.GetUnlimitedPrice());
            // Both prices came from a single fetch.
            Assert.Equal(1, _fetches);

            _prices = null;
            // With no prices the provider falls back to its own one-year default of 49.
            Assert.Equal(49m, new MegaPackTwoPricesProvider(this, "DE").GetOneYearPrice());

            // The offer as TrayMegaPackOfferModel.Accept makes it.
            var session = Guid.NewGuid();
            var offer = new Offer(29.99m, Products.MegaPackOneYear, PackType.Mega, OfferType.OneYear, Currency.Usd, "OFFER_KEY_PLACEHOLDER");
            var link = new ProductUpdaterFastSpringLinkGenerator().GenerateLinkFor(new PaymentInfo(session, offer));

            var referrer = link.Split(new[] { "&referrer=" }, StringSplitOptions.None)[1].Split('&')[0];
            // 29.99 becomes 2999 cents. With USD no currency tag or parameter is added, and the
            // offer key becomes the coupon.
            Assert.Equal($"https://sites.fastspring.com/obsania/product/dravotovideoconvertermegapack1year?tags=total=2999&referrer={referrer}&coupon=OFFER_KEY_PLACEHOLDER", link);
            // This referrer is decoded straight from Base64 without URL-unescaping.
            Assert.Equal(session.ToString(), (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(referrer)))["SessionId"]);
        }
    }
}
