/*
 * Obtains a PayPal payment URL from a payment server chosen by environment, and falls back to a
 * locally provided URL when the request fails. GenerateLink derives a country code from the
 * culture name and encodes the analytics session id as the custom field. It formats the query with
 * the price, product and currency, then appends optional discount and first-period parameters. The
 * response body itself is returned as the link. On any failure it builds a default URL, reports a
 * default-link event and reports the innermost exception's type-specific error. The longer
 * constructor adds an advanced-subscription model on top of the shorter one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Common.Tools;
using Common.Tools.Web;
using Analytics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Analytics.Events.FVC;
using Monetization.Payments.DefaultPaymentUriProviders;

namespace Monetization.Payments
{
    public class ServerSuppliedPayPalPayment : WebPayment
    {
        private readonly string UrlBase = "https://payments.example/api/PaymentUrl?api_version=2&price={0}&country={1}&custom={2}&product_name={3}&currency={4}";
        private readonly string UrlBaseStaging = "https://staging-payments.example/api/PaymentUrl?api_version=2&price={0}&country={1}&custom={2}&product_name={3}&currency={4}";
        /// <summary>
        /// Shared client used whenever the constructor received a null HttpClient.
        /// </summary>
        private static readonly HttpClient DefaultHttpClient = new HttpClient(new ProgramIdentificatorHandler());
        private readonly string _productId;
        private readonly decimal _paymentAmount;
        private readonly string _cultureInfo;
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IAnalytics _analytics;
        private readonly HttpClient _httpClient;
        private readonly string _currency;
        private readonly IUriProvider _uriProvider;
        private readonly double _discountAmount;
        private readonly PayPalAdvancedSubscriptionModel _advancedSubscription;
        
        public ServerSuppliedPayPalPayment(string productId,
                                           decimal paymentAmount,
                                           string cultureInfo,
                                           IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
                                           IEnvironmentProvider environmentProvider,
                                           IAnalytics analytics,
                                           HttpClient httpClient,
                                           string currency,
                                           IUriProvider uriProvider,
                                           PayPalAdvancedSubscriptionModel advancedSubscription,
                                           double discountAmount = 0)
            : this(productId, paymentAmount, cultureInfo, webPaymentAnalyticsSender, environmentProvider, analytics, httpClient, currency, uriProvider, discountAmount)
        {
            // The chained constructor sets every other field first; this only adds the
            // subscription model that switches GenerateLink to first-period pricing.
            _advancedSubscription = advancedSubscription;
        }

        /// <summary>
        /// Rewrites these two-letter codes after extraction: a culture of "uk" becomes "UK" and is
        /// sent as "UA", and "da" is sent as "DK"; other codes pass through.
        /// </summary>
        private readonly Dictionary<string, string> _convertToPayPalCountryCodes =
            new Dictionary<string, string>
                {
                    {"UK", "UA"},
                    {"DA", "DK"},
                };

        public ServerSuppliedPayPalPayment(string productId,
                                           decimal paymentAmount,
                                           string cultureInfo,
                                           IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
                                           IEnvironmentProvider environmentProvider,
                                           IAnalytics analytics,
                                           HttpClient httpClient,
                                           string currency,
                                           IUriProvider uriProvider,
                                           double discountAmount = 0)
            : base(webPaymentAnalyticsSender)
        {
            AnalyticSessionGuid = Guid.Empty;
            _productId = productId;
            _paymentAmount = paymentAmount;
            _cultureInfo = cultureInfo;
            _environmentProvider = environmentProvider;
            _analytics = analytics;
            _httpClient = httpClient;
            _currency = currency;
            _uriProvider = uriProvider;
            _discountAmount = discountAmount;
        }

        public override string GenerateLink()
        {
            // Only the default environment uses the production address; every other environment
            // goes to staging.
            var urlBase = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Default
                ? UrlBase
                : UrlBaseStaging;
            var country = ConvertToPayPalCountry(ExtractCountryCode(_cultureInfo));

            string custom = ObjectToBase64EncodedJsonSerializator.Serialize(new
                                                     {
                                                         trackingId = AnalyticSessionGuid.ToString(),
                                                     });
            // With an advanced subscription, the base price parameter is the price after the first
            // payment; the first payment's price, period length and unit are appended below.
            decimal amount = _paymentAmount;
            if (_advancedSubscription != null)
            {
                amount = _advancedSubscription.AfterPaymentPrice;
            }
            // Invariant culture keeps the decimal point in the query, so 9.99 is never written as
            // 9,99 under a comma-decimal culture; a null country formats as an empty value.
            var accessRequest = string.Format(urlBase, amount.ToString(CultureInfo.InvariantCulture), country, custom, _productId, _currency);
            if (_discountAmount > 0)
            {
                accessRequest += string.Format("&discount_amount={0}", _discountAmount.ToString(CultureInfo.InvariantCulture));
            }
            if (_advancedSubscription != null)
            {
                accessRequest += string.Format("&first_payment_price={0}&first_period_length={1}&first_period_time_unit={2}", _advancedSubscription.FirstPaymentPrice.ToString(CultureInfo.InvariantCulture), _advancedSubscription.FirstPeriodLength, _advancedSubscription.FirstPeriodTimeUnit);
            }
            
            var result = string.Empty;
            try
            {
                // Blocks on the request; failures surface wrapped in an AggregateException, which
                // is why the error reporter unwraps to the innermost exception.
                result = (_httpClient ?? DefaultHttpClient).GetStringAsync(accessRequest).Result;
            }
            catch (Exception e)
            {
                // The fallback URL is built from an empty parameter model, so it carries none of
                // the price, country or product data.
                var model = new PaymentQueryParametersModel();
                result = _uriProvider.ProvideUri(model).AbsoluteUri;
                _analytics?.HandleEvent(new DefaultPaypalPaymentLinkGeneratedEvent());
                SendRequestErrorEvent(e);
            }

            return result;
        }

        private void SendRequestErrorEvent(Exception exception)
        {
            // Walks to the innermost exception, then reports a WebException by its status, a
            // SocketException by its socket error code, and anything else by its message.
            Exception ex = exception;
            while (ex.InnerException != null)
                ex = ex.InnerException;
            if (ex != null)
            {
                {
                    var e = ex as WebException;
                    if (e != null)
                    {
                        _analytics?.HandleEvent(new PaymentUrlRequestErrorEvent(e.Status.ToString()));
                        return;
                    }
                }
                {
                    var e = ex as SocketException;
                    if (e != null)
                    {
                        _analytics?.HandleEvent(new PaymentUrlRequestErrorEvent(e.SocketErrorCode.ToString()));
                        return;
                    }
                }
            }
            _analytics?.HandleEvent(new PaymentUrlRequestErrorEvent(ex.Message));
        }

        private string ConvertToPayPalCountry(string twoLettersCountryCode)
        {
            return twoLettersCountryCode != null && _convertToPayPalCountryCodes.ContainsKey(twoLettersCountryCode)
                       ? _convertToPayPalCountryCodes[twoLettersCountryCode]
                       : twoLettersCountryCode;
        }

        /// <summary>
        /// Longer names yield the first uppercase two-letter region after a hyphen ("en-US" gives
        /// "US", while "pt-br" or "zh-Hans" give null). Names of up to two characters are
        /// uppercased, and null or empty input gives null.
        /// </summary>
        private string ExtractCountryCode(string cultureName)
        { 
            if(string.IsNullOrEmpty(cultureName))
            {
                return null;
            }

            if (cultureName.Length > 2)
            {
                var match = Regex.Match(cultureName, "-([A-Z]{2})");
                if (match.Success)
                {
                    return match.Groups[1].Value;
                }
                return null;
            }
            return cultureName.ToUpperInvariant();
        }
    }
}
