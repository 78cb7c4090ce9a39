/*
 * Runs the split-testing, analytics and payments libraries in turn and prints what each produces.
 * The split-test service is set up and registered before any group is read. The nested classes
 * supply what the libraries are handed: an in-memory variant store, a provider of no remote
 * distributions, a System.Random source and an HTTP handler that prints requests instead of
 * sending them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Analytics;
using Analytics.Events.FVC;
using Analytics.Google;
using Monetization.Payments;
using Monetization.Payments.Stripe.CardParsing;
using SplitTesting;
using SplitTesting.Tests;
using Toggling.Experiments;

namespace LibraryExample
{
    /// <summary>The caller's part of the three libraries: split tests, analytics and a payment link.</summary>
    public static class Program
    {
        public static void Main()
        {
            // Split tests: the caller hands in where groups are kept, the remote distributions and a random.
            var splitTesting = new SplitTestingService(new MemoryStorage(), new NoRemoteDistributions(), new SystemRandom());
            // The tests are added before Initialize, and the service is handed to SplitTests
            // before groups are read through it; the example keeps this order.
            splitTesting.AddSplitTest<AdvancedCrossSaleSplitTest>();
            splitTesting.AddSplitTest<FastSpringReturnSplitTest>();
            splitTesting.Initialize();
            SplitTests.InitWith(splitTesting);
            // MemoryStorage forgets everything at exit, so the groups printed here can change from
            // run to run.
            Console.WriteLine($"AdvancedCrossSale group: {SplitTests.GetSplitTestGroupFor<AdvancedCrossSaleSplitTest>()}");
            Console.WriteLine($"FastSpringReturn group: {SplitTests.GetSplitTestGroupFor<FastSpringReturnSplitTest>()}");

            // Analytics: each event becomes a Google Analytics hit, printed here instead of sent.
            var googleAnalytics = new GoogleAnalyticsSender(new HttpClient(new PrintingHandler()), "example-client");
            var analytics = new Analytics.Analytics(false, new IAnalyticsSender[] { googleAnalytics });
            analytics.HandleEvent(new FeedbackSentEvent(9));
            analytics.HandleEvent(new DonateClickedEvent());
            googleAnalytics.HandleApplicationShutdown();
            // An ArgumentException raised while this event is handled is caught and its message
            // printed, so the example carries on to payments.
            try
            {
                analytics.HandleEvent(new ShowPackOfferEvent("Mega"));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine($"Refused: {e.Message}");
            }

            // Payments: the FastSpring link of a Mega Pack offer, and a typed card number.
            var offer = new Offer(29.99m, Products.MegaPackUnlimited, PackType.Mega, OfferType.Unlimited);
            // The offer's product is mapped to a canonical product id. The payment also takes the
            // price, a new Guid as a string and the currency code, so the link differs on every
            // run.
            var payment = FastSpringPayment.CreatePayment(OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(offer.Product), null,
                offer.TotalPrice, Guid.NewGuid().ToString(), offer.Currency.ToCurrencyCode());
            Console.WriteLine($"Mega Pack link: {payment.GenerateLink()}");

            // The number is parsed with its spaces, and only the issuing network and the masked
            // form are printed.
            var card = new CardParser().Parse("5555 5555 5555 4444");
            Console.WriteLine($"Card: {card.IssuingNetwork} {card.MaskedCardNumber}");
        }

        /// <summary>
        /// Values live only in this dictionary. Load throws KeyNotFoundException for a key that was
        /// never saved, so ValueExists has to be checked first.
        /// </summary>
        private class MemoryStorage : IVariantStorage
        {
            private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            public bool ValueExists(string key) => _values.ContainsKey(key);
            public string Load(string key) => _values[key];
            public void Save(string key, string value) => _values[key] = value;
        }

        /// <summary>
        /// Returns no distributions for any experiment names.
        /// </summary>
        private class NoRemoteDistributions : IRemoteExperimentsProvider<IExperimentVariantsData>
        {
            public IEnumerable<IExperimentDistributionData<IExperimentVariantsData>> GetDistributions(string[] experimentNames) =>
                Enumerable.Empty<IExperimentDistributionData<IExperimentVariantsData>>();
        }

        private class SystemRandom : IRandom
        {
            private readonly Random _random = new Random();

            /// <summary>
            /// Random.Next(max) returns 0 to max-1, the range that EngagedCroupier's weighted pick
            /// relies on.
            /// </summary>
            public int Next(int maxValue) => _random.Next(maxValue);
        }

        private class PrintingHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Reads the body synchronously, then answers 200 OK with no content, so the sender
                // sees each hit as delivered.
                Console.WriteLine($"Hit: {request.Content.ReadAsStringAsync().Result}");
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK));
            }
        }
    }
}
