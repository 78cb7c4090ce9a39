/*
 * Creates the two web payment objects, PayPal and card, from settings captured at construction.
 * The PayPal path wraps a fixed PayPal link in DefaultUriProvider and hands it to
 * ServerSuppliedPayPalPayment. The card path gives RemoteWebPayment a FastspringUriProvider and a
 * FastSpringPaymentExperimentRetriever. That retriever is built over the injected experiment
 * provider and a storage kept under a fixed path in Hive.CurrentUser. Each call builds new
 * objects, and the factory's fields do not change after construction.
 */
using System;
using System.Net.Http;
using Analytics;
using Common.Experiments.Tools;
using Common.Monetization;
using Common.Tools;
using Common.Tools.PaymentLinkExperiments;
using Common.Tools.Utils;
using Monetization.Payments.DefaultPaymentUriProviders;

namespace Monetization.Payments.PaymentExperiment
{
    public class RemotePaymentFactory: IPaymentFactory
    {
        /// <summary>
        /// Ends in a slash, so Path.Combine in FastspringUriProvider appends the product name
        /// directly after the product path.
        /// </summary>
        private const string FastspringUriString = "https://sites.fastspring.com/obsania/product/";
        /// <summary>
        /// Its query fixes the item, amount and currency, so this link does not follow
        /// _paymentAmount or the currency provider.
        /// </summary>
        private const string PaypalDefaultUriString = "https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=paypal%40garritor.net&item_name=Dravoto+Video+Converter+Mega+Pack+Unlimited&amount=99&lc=US&no_shipping=1&currency_code=USD";
        /// <summary>
        /// Storage location under Hive.CurrentUser for the card experiment variants saved per
        /// product.
        /// </summary>
        private const string PaymentByCardExperimentsPath = @"Software\Dravoto\DravotoVideoConverter\Payments\Card";

        /// <summary>
        /// _payPalProductId and _cultureName feed only the PayPal payment. _fastSpringUrlEnd,
        /// _userGuid, _country and _paymentExperimentProvider feed only the card payment, and the
        /// rest are shared by both.
        /// </summary>
        private readonly string _payPalProductId;
        private readonly string _fastSpringUrlEnd;
        private readonly decimal _paymentAmount;
        private readonly Guid _userGuid;
        private readonly string _country;
        private readonly string _cultureName;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IOfferCurrencyProvider _currencyProvider;
        private readonly IExtendablePaymentParametersBuilder _parametersBuilder;
        private readonly IAnalytics _analytics;
        private readonly HttpClient _httpClient;
        private readonly IExperimentProvider _paymentExperimentProvider;

        public RemotePaymentFactory(
            string payPalProductId,
            string fastSpringUrlEnd,
            decimal paymentAmount,
            Guid userGuid,
            string cultureName,
            string country,
            IExperimentProvider paymentExperimentProvider,
            IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
            IEnvironmentProvider environmentProvider,
            IOfferCurrencyProvider currencyProvider,
            IExtendablePaymentParametersBuilder parametersBuilder,
            IAnalytics analytics,
            HttpClient httpClient)
        {
            _payPalProductId = payPalProductId;
            _fastSpringUrlEnd = fastSpringUrlEnd;
            _paymentAmount = paymentAmount;
            _userGuid = userGuid;
            _cultureName = cultureName;
            _country = country;
            _paymentExperimentProvider = paymentExperimentProvider;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _environmentProvider = environmentProvider;
            _currencyProvider = currencyProvider;
            _parametersBuilder = parametersBuilder;
            _analytics = analytics;
            _httpClient = httpClient;
        }

        public IWebPayment GetPayPalPayment()
        {
            var defaultPaymentUriProvider = new DefaultUriProvider(new Uri(PaypalDefaultUriString));

            // The currency is read when the payment is created and passed on as its currency code.
            return new ServerSuppliedPayPalPayment(_payPalProductId, _paymentAmount, _cultureName,
                _webPaymentAnalyticsSender, _environmentProvider, _analytics, _httpClient, _currencyProvider.GetCurrency().ToCurrencyCode(),
                defaultPaymentUriProvider);
        }

        public IWebPayment GetCardWebPayment()
        {
            // Each call creates a new retriever and storage over the same hive and path.
            var paymentExperimentRetriever = new FastSpringPaymentExperimentRetriever(_paymentExperimentProvider,
                new PaymentLinkExperimentsStorage(new Regedit(Hive.CurrentUser, PaymentByCardExperimentsPath)));

            var fastSpringUriProvider = new FastspringUriProvider(_currencyProvider, new Uri(FastspringUriString));

            // The user Guid is passed in its default hyphenated 36-character form.
            return new RemoteWebPayment(_fastSpringUrlEnd, _paymentAmount,
                _userGuid.ToString(), _country, paymentExperimentRetriever, _webPaymentAnalyticsSender,
                fastSpringUriProvider, _parametersBuilder, _analytics);
        }
    }
}
