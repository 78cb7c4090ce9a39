/*
 * Checks how RemotePaymentFactory gets card and PayPal links over HTTP, using a RecordingHandler
 * that records each request and answers with the function it is given. A card link is the Location
 * of the backend's redirect. The X-Experiment variant of that redirect is saved per product under
 * the current user's registry and sent back on later requests. On failure a local FastSpring link
 * is built and reported instead. A PayPal link is the body the payment server returns, with
 * PayPal's default link and error events as the fallback.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Analytics.Events.FVC;
using Microsoft.Win32;
using Monetization.Payments;
using Monetization.Payments.PaymentExperiment;
using Xunit;

namespace Dravoto.Tests.Payments
{
    public class RemotePaymentFactoryTests : IDisposable
    {
        /// <summary>
        /// Saved card variants live here as one value per product name.
        /// </summary>
        private const string CardExperimentsKey = @"Software\Dravoto\DravotoVideoConverter\Payments\Card";
        /// <summary>
        /// Euro makes the fallback FastSpring link carry total_eur and currency=EUR, and makes the
        /// PayPal request send currency=EUR.
        /// </summary>
        private readonly PaymentCaller _caller = new PaymentCaller { Currency = Currency.Euro };

        /// <summary>
        /// Clearing the key on construction means each test starts with no stored variant, even if
        /// an earlier run left one.
        /// </summary>
        public RemotePaymentFactoryTests() => Dispose();

        /// <summary>
        /// False makes the delete quiet when the key is absent.
        /// </summary>
        public void Dispose() => Registry.CurrentUser.DeleteSubKeyTree(CardExperimentsKey, false);

        private RemotePaymentFactory Factory(RecordingHandler handler)
        {
            // The same client serves the experiment provider and the factory, so every request
            // lands in one handler's list.
            var client = new HttpClient(handler);
            // "pp-mega" is the product name sent to the PayPal server and "megapack" the one used
            // for card links. The price 19.99 appears in both.
            return new RemotePaymentFactory("pp-mega", "megapack", 19.99m, Guid.NewGuid(), "de-DE", "de",
                new RemotePaymentExperimentProvider(_caller, client), _caller, _caller, _caller, _caller, _caller, client);
        }

        /// <summary>
        /// Builds the backend's answer: a redirect, 301 unless given, with the variant in
        /// X-Experiment and a Location that names it.
        /// </summary>
        private static HttpResponseMessage Experiment(string variant, HttpStatusCode status = HttpStatusCode.MovedPermanently)
        {
            var response = new HttpResponseMessage(status);
            response.Headers.Add("X-Experiment", variant);
            response.Headers.Location = new Uri($"https://pay.example/{variant}");
            return response;
        }

        [Fact]
        public void CardLinkIsTheBackendsExperimentRememberedPerProduct()
        {
            var handler = new RecordingHandler(_ => Experiment("B"));
            var factory = Factory(handler);

            // The second call uses the variant stored by the first and gets the same link.
            Assert.Equal("https://pay.example/B", factory.GetCardWebPayment().GenerateLink());
            Assert.Equal("https://pay.example/B", factory.GetCardWebPayment().GenerateLink());

            var first = handler.Requests[0].Message;
            Assert.StartsWith("https://direct.dravoto.com/payment?productName=megapack&paymentButton=card&price=19.99&country=de&referrer=", first.RequestUri.ToString());
            // Nothing is stored before the first request, so it has no X-Experiment header. The
            // second request sends back the stored "B".
            Assert.False(first.Headers.Contains("X-Experiment"));
            Assert.Equal(new[] { "B" }, handler.Requests[1].Message.Headers.GetValues("X-Experiment"));
            using (var key = Registry.CurrentUser.OpenSubKey(CardExperimentsKey))
                Assert.Equal("B", key.GetValue("megapack"));
            // Reported experiment info pairs the product name with the variant. A successful
            // backend answer raises no analytics event.
            Assert.All(_caller.Experiments, e => Assert.Equal("megapack/B", $"{e.ProductName}/{e.Variant}"));
            Assert.Empty(_caller.Events);

            // A 302 is taken like a 301: its Location still becomes the link.
            var temporarilyRedirected = Factory(new RecordingHandler(_ => Experiment("C", HttpStatusCode.Redirect)));
            Assert.Equal("https://pay.example/C", temporarilyRedirected.GetCardWebPayment().GenerateLink());
        }

        [Fact]
        public void CardLinkFallsBackOnALocalFastSpringLink()
        {
            // When the request throws, the card link is built locally instead.
            var link = Factory(new RecordingHandler(_ => throw new HttpRequestException("offline"))).GetCardWebPayment().GenerateLink();

            // Here the tags are URL-escaped (%3D, %2C), unlike FastSpringPayment's own links. The
            // 19.99 price appears as 1999 cents for both total and total_eur.
            Assert.StartsWith("https://sites.fastspring.com/obsania/product/megapack?tags=total%3D1999%2Ctotal_eur%3D1999&referrer=", link);
            // The %3D before currency is the escaped end of the referrer value.
            Assert.EndsWith("%3D&currency=EUR", link);
            Assert.IsType<DefaultCardPaymentLinkGeneratedEvent>(Assert.Single(_caller.Events));
            // The fallback is reported once as an event, and once as experiment info with variant
            // Default_link.
            Assert.Equal("megapack/Default_link", $"{_caller.Experiments.Single().ProductName}/{_caller.Experiments.Single().Variant}");
        }

        [Fact]
        public void PayPalLinkIsThePaymentServersAnswer()
        {
            // A 200 answer's body is taken as the payment link as it stands.
            var handler = new RecordingHandler(_ => new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("https://paypal.example/pay?token=1") });

            Assert.Equal("https://paypal.example/pay?token=1", Factory(handler).GetPayPalPayment().GenerateLink());

            var request = Assert.Single(handler.Requests).Message.RequestUri.ToString();
            // The country is sent in upper case even though the factory was given "de".
            Assert.StartsWith("https://payments.example/api/PaymentUrl?api_version=2&price=19.99&country=DE&custom=", request);
            Assert.EndsWith("&product_name=pp-mega&currency=EUR", request);
            Assert.Empty(_caller.Events);
        }

        [Fact]
        public void PayPalLinkFallsBackOnTheDefaultLinkAndReportsWhy()
        {
            // Beta sends the PayPal request to the staging payment host.
            _caller.Environment = Common.Tools.ApplicationEnvironment.Beta;
            // The inner WebException's status is what the error event reports.
            var handler = new RecordingHandler(_ => throw new HttpRequestException("down", new WebException("refused", WebExceptionStatus.ConnectFailure)));

            var link = Factory(handler).GetPayPalPayment().GenerateLink();

            Assert.StartsWith("https://staging-payments.example/", handler.Requests.Single().Message.RequestUri.ToString());
            Assert.StartsWith("https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=paypal%40garritor.net", link);
            // The default-link event comes first, then an error event naming the WebException
            // status.
            Assert.IsType<DefaultPaypalPaymentLinkGeneratedEvent>(_caller.Events[0]);
            Assert.Equal("ConnectFailure", Assert.IsType<PaymentUrlRequestErrorEvent>(_caller.Events[1]).Error);
        }
    }
}
