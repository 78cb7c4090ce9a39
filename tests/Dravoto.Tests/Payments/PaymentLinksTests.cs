/*
 * Checks the URLs built by FastSpring and direct contextual-commerce payments. FastSpring links
 * carry the price in cents as tags, choose the path and store by kind of payment, and add a
 * referrer that is Base64 JSON holding the analytics session ID. Direct links depend on the
 * environment and on the FastSpringCheckoutPopupAgain split test. Each test builds a fresh
 * in-memory SplitTestingService and installs it as the global SplitTests, and Dispose clears that
 * global.
 */
using System;
using System.Text;
using Common.Tools;
using Dravoto.Tests.SplitTesting;
using Monetization.Payments;
using Monetization.Payments.DefaultPaymentUriProviders;
using Newtonsoft.Json.Linq;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Dravoto.Tests.Payments
{
    public class PaymentLinksTests : IDisposable
    {
        /// <summary>
        /// SplitTests is global state, so it is cleared after each test to keep one test's groups
        /// out of the next.
        /// </summary>
        public void Dispose() => SplitTests.Clear();

        /// <summary>
        /// Undoes the referrer encoding in reverse order: URL-unescape, Base64-decode, read the
        /// bytes as UTF-8, parse the JSON and take SessionId.
        /// </summary>
        private static string SessionIdIn(string base64) =>
            (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Uri.UnescapeDataString(base64))))["SessionId"];

        [Fact]
        public void FastSpringLinkCarriesPriceReferrerCurrencyAndCoupon()
        {
            // A price of 19.999 becomes 1999.9 cents and appears as 2000 in the tags. Because the
            // currency is EUR, a total_eur tag is added next to total, and the coupon goes last.
            var payment = FastSpringPayment.CreatePayment("megapack", null, 19.999m, "user-1", "EUR", "SALE");
            var link = payment.GenerateLink();

            // The referrer holds a fresh session GUID, so it is cut out of the link and checked on
            // its own, not predicted.
            var referrer = link.Split(new[] { "&referrer=" }, StringSplitOptions.None)[1].Split('&')[0];
            Assert.Equal(payment.AnalyticSessionGuid.ToString(), SessionIdIn(referrer));
            Assert.Equal($"https://sites.fastspring.com/obsania/product/megapack?tags=total=2000,total_eur=2000&referrer={referrer}&currency=EUR&coupon=SALE", link);
        }

        [Fact]
        public void FastSpringStoresDifferForOneStepAndTestPayments()
        {
            // One-step payments use the checkout path instead of product. With no currency, coupon
            // or referrer the link ends after total=500, the cents for 5.
            Assert.Equal("https://sites.fastspring.com/obsania/checkout/megapack?tags=total=500",
                FastSpringPayment.CreateOneStepPayment("megapack", null, 5m, null).GenerateLink());
            // A two-step test-store payment keeps the product path but goes to a separate test
            // store.
            Assert.Equal("https://sites.fastspring.com/obsaniatest/product/megapack?tags=total=500",
                FastSpringPayment.CreateTwoStepTestStorePayment("megapack", null, 5m, "").GenerateLink());
        }

        /// <summary>
        /// Uses an empty session GUID, so the referrer is the same on every call and the expected
        /// link can be built in full.
        /// </summary>
        private static string DirectLink(ApplicationEnvironment environment)
        {
            var provider = new DirectContextualCommerceUriProvider(new PaymentCaller { Environment = environment });
            var payment = new DirectContextualCommercePayment(null, 19.5m, provider, "megapack", "de") { AnalyticSessionGuid = Guid.Empty };
            return payment.GenerateLink();
        }

        /// <summary>
        /// Null leaves the split test unregistered. Any other value is saved under the test's
        /// storage key before registration, so the service reads that group back instead of drawing
        /// one.
        /// </summary>
        private static void InitSplitTests(string fastSpringCheckoutPopupAgainGroup)
        {
            var storage = new MemoryVariantStorage();
            var service = new SplitTestingService(storage, new Distributions(), new ScriptedRandom());
            if (fastSpringCheckoutPopupAgainGroup != null)
            {
                storage.Save(new FastSpringCheckoutPopupAgainSplitTest().StorageKey, fastSpringCheckoutPopupAgainGroup);
                service.AddSplitTest<FastSpringCheckoutPopupAgainSplitTest>();
            }

            // Tests must be added before Initialize, and the service becomes global only after
            // that.
            service.Initialize();
            SplitTests.InitWith(service);
        }

        [Fact]
        public void DirectContextualCommerceLinkFollowsItsSplitTest()
        {
            // The expected referrer for an empty session: the JSON is Base64-encoded and then
            // URL-escaped, which matches how the direct link carries it.
            var referrer = Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes($"{{\"SessionId\":\"{Guid.Empty}\"}}")));

            InitSplitTests(null);
            // With no split test, Stable goes to the HTTPS direct host with country, price,
            // product and referrer. Beta goes to the plain-HTTP staging host.
            Assert.Equal($"https://direct.dravoto.com/ContextualCommerce?country=de&price=19.5&productName=megapack&referrer={referrer}", DirectLink(ApplicationEnvironment.Stable));
            Assert.StartsWith("http://staging-direct.dravoto.com/ContextualCommerce?", DirectLink(ApplicationEnvironment.Beta));

            // Cleared before each new setup so only the group saved in that step is in effect.
            SplitTests.Clear();
            // The Disabled group keeps the contextual-commerce path.
            InitSplitTests("Disabled");
            Assert.Contains("/ContextualCommerce?", DirectLink(ApplicationEnvironment.Stable));

            SplitTests.Clear();
            InitSplitTests("Enabled");
            // The Enabled group switches to the checkout-popup path. It drops country and price
            // and adds isTestMode=True for Beta.
            Assert.Equal($"http://staging-direct.dravoto.com/FastSpringCheckoutPopup?isTestMode=True&productName=megapack&referrer={referrer}", DirectLink(ApplicationEnvironment.Beta));
        }
    }
}
