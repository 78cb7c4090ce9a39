/*
 * Asks the direct link service for a payment experiment with a blocking GET and reads the answer
 * from a redirect. The stored experiment value travels in the X-Experiment request header, and the
 * variant comes back in the same header, with the redirect Location as the link. The host is
 * chosen once in the constructor: production for Stable and staging for any other environment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using Common.Tools;

namespace Monetization.Payments.PaymentExperiment
{
    public class RemotePaymentExperimentProvider : IExperimentProvider
    {
        private const string ExperimentHeader = "X-Experiment";

        private readonly HttpClient _httpClient;

        private readonly string _directLinkServiceBaseUrl;

        public RemotePaymentExperimentProvider(IEnvironmentProvider environmentProvider, HttpClient httpClient)
        {
            _httpClient = httpClient;

            _directLinkServiceBaseUrl = environmentProvider.GetEnvironment() == ApplicationEnvironment.Stable
                                            ? "https://direct.dravoto.com"
                                            : "http://staging-direct.dravoto.com";
        }

        public PaymentExperiment ProvideExperiment(string productName, string paymentButton, decimal paymentAmount, string country, string referrer, string experimentValue)
        {
            // Only referrer is URL-encoded; the other values go in as given. The price uses the
            // invariant culture, so 19.99 stays 19.99 rather than 19,99 under a comma-decimal
            // culture.
            var requestPath = $"{_directLinkServiceBaseUrl}/payment?" +
                $"productName={productName}" +
                $"&paymentButton={paymentButton}" +
                $"&price={paymentAmount.ToString(CultureInfo.InvariantCulture)}" +
                $"&country={country}" +
                $"&referrer={WebUtility.UrlEncode(referrer)}";

            // The header is set on the client's default headers, so it applies to every request
            // sent through that HttpClient until the next call changes it.
            AddExperimentHeader(experimentValue);
            var response = _httpClient.GetAsync(requestPath).Result;

            // Only 301 and 302 count as an answer; any other status, 200 included, yields an empty
            // variant and link. The redirect response reaches this check only if the handler does
            // not follow redirects itself.
            if (response.StatusCode != HttpStatusCode.MovedPermanently
                && response.StatusCode != HttpStatusCode.Redirect)
            {
                return new PaymentExperiment(string.Empty, string.Empty);
            }

            var value = string.Empty;
            var variant = string.Empty;

            IEnumerable<string> headerValues;
            // Without the X-Experiment header, the Location is ignored and both values stay empty;
            // with it, the first header value becomes the variant.
            if (response.Headers.TryGetValues(ExperimentHeader, out headerValues))
            {
                variant = headerValues.First();
                if (response.Headers.Location != null)
                {
                    value = response.Headers.Location.AbsoluteUri;
                }
            }

            return new PaymentExperiment(variant, value);
        }

        private void AddExperimentHeader(string experimentValue)
        {
            // Removing first matters because Add appends to an existing header instead of
            // replacing it. A null or empty value leaves the header absent.
            if (_httpClient.DefaultRequestHeaders.Contains(ExperimentHeader))
            {
                _httpClient.DefaultRequestHeaders.Remove(ExperimentHeader);
            }

            if (!string.IsNullOrEmpty(experimentValue))
            {
                _httpClient.DefaultRequestHeaders.Add(ExperimentHeader, experimentValue);
            }
        }
    }
}
