/*
 * Builds a web payment link by asking a backend experiment service first and falling back to a
 * locally composed URL. GenerateLink calls the backend path, which may set the referrer and record
 * the experiment variant on the shared parameters builder. The local path runs if that call fails
 * with a network error or timeout, or returns no link. It reports a default-link analytics event,
 * tags the experiment as the default link and builds the URL from price, referrer, product name
 * and country. The local fallback reuses the referrer that the backend step set, so the two must
 * run in that order.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Analytics.Events.FVC;
using Common.Experiments.Tools;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;
using Monetization.Payments.PaymentExperiment;
using NLog;

namespace Monetization.Payments
{
    public class RemoteWebPayment : WebPayment
    {
        private readonly string _productName;
        private readonly decimal _paymentAmount;
        private readonly string _userGuid;
        private readonly string _country;
        private readonly IPaymentExperimentRetriever _paymentExperimentRetriever;
        private readonly IUriProvider _uriProvider;
        private readonly IExtendablePaymentParametersBuilder _parametersBuilder;
        private readonly Analytics.IAnalytics _analytics;
        /// <summary>
        /// Empty until the backend step encodes a tracking id into it.
        /// </summary>
        private string _referrer = string.Empty;

        public RemoteWebPayment(string productName,
                                decimal paymentAmount,
                                string userGuid,
                                string country,
                                IPaymentExperimentRetriever paymentExperimentRetriever,
                                IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
                                IUriProvider uriProvider,
                                IExtendablePaymentParametersBuilder parametersBuilder, 
                                Analytics.IAnalytics analytics)
            : base(webPaymentAnalyticsSender)
        {
            _productName = productName;
            _paymentAmount = paymentAmount;
            _userGuid = userGuid;
            _country = country;
            _paymentExperimentRetriever = paymentExperimentRetriever;
            _uriProvider = uriProvider;
            _parametersBuilder = parametersBuilder;
            _analytics = analytics;
        }

        public override string GenerateLink()
        {
            var resultLink = string.Empty;
            try
            {
                // Only failures whose inner exception is an HTTP error or a cancellation are
                // logged and absorbed; any other exception leaves GenerateLink.
                resultLink = GenerateLinkOnBackend();
            }
            catch (Exception e) when (e.InnerException is HttpRequestException || e.InnerException is TaskCanceledException)
            {
                Logger.Warn("Fail to generate payment link on backend: {0}", e);
            }

            var link = string.IsNullOrEmpty(resultLink) ? GenerateLinkLocally() : resultLink;

            Logger.Info(string.Format("Generated web payment link: {0}", link));

            return link;
        }

        private string GenerateLinkLocally()
        {
            _analytics.HandleEvent(new DefaultCardPaymentLinkGeneratedEvent());
            _parametersBuilder.AppendExperimentInfo(new PaymentExperimentInfo(_productName, "Default_link"));

            // The URL carries the price in minor units: the amount is rounded to two places and
            // multiplied by 100, so 4.999 becomes 5.00 and then "500".
            var amount = Convert.ToInt32(Math.Round(_paymentAmount, 2) * 100m).ToString();
            var model = new PaymentQueryParametersModel
            {
                Price = amount, 
                Referrer = _referrer,
                ProductName = _productName,
                Country = _country
            };
            return _uriProvider.ProvideUri(model).AbsoluteUri;
        }

        private string GenerateLinkOnBackend()
        {
            // The tracking referrer is only built when a user GUID is present; otherwise it stays
            // empty for both the experiment request and any fallback.
            if (!string.IsNullOrEmpty(_userGuid))
            {
                _referrer = ObjectToBase64EncodedJsonSerializator.Serialize(new
                {
                    trackingId = AnalyticSessionGuid.ToString(),
                });
            }

            var paymentExperiment = _paymentExperimentRetriever.GetExperiment(_productName, _paymentAmount,  _country, _referrer);
            if (!string.IsNullOrEmpty(paymentExperiment.Variant))
            {
                _parametersBuilder.AppendExperimentInfo(new PaymentExperimentInfo(_productName, paymentExperiment.Variant));
            }
            return paymentExperiment.Link;
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
