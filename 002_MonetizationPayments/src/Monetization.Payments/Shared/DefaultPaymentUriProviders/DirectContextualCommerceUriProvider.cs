/*
 * Builds checkout links on the direct link service, with the staging or production host chosen
 * once from the environment. Each call form-encodes the query parameters under a fixed path. When
 * the popup split test is registered and its group is Enabled, a different path and parameter set
 * replace them.
 */
using Common.Tools;
using System;
using System.Collections.Generic;
using System.Net.Http;
using SplitTesting;
using UriBuilder = System.UriBuilder;
using SplitTesting.Tests;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    public class DirectContextualCommerceUriProvider: IUriProvider
    {
        private readonly Uri _baseUri;
        private readonly bool _isTestMode;

        public DirectContextualCommerceUriProvider(IEnvironmentProvider environmentProvider)
        {
            // Any environment other than Stable counts as test mode.
            _isTestMode = environmentProvider.GetEnvironment() != ApplicationEnvironment.Stable;
            _baseUri = _isTestMode ? new Uri("http://staging-direct.dravoto.com") : new Uri("https://direct.dravoto.com");
        }

        public Uri ProvideUri(PaymentQueryParametersModel queryParameters)
        {
            var content = new Dictionary<string, string>
            {
                { "country", queryParameters.Country},
                {"price", queryParameters.Price},
                { "productName", queryParameters.ProductName},
                {"referrer", queryParameters.Referrer}
            };

            var path = "/ContextualCommerce";
            // The group is read only after WasAdded confirms the test is registered. The popup
            // branch drops country and price and sends isTestMode as True or False.
            if (SplitTests.WasAdded<FastSpringCheckoutPopupAgainSplitTest>()
                && SplitTests.GetSplitTestGroupFor<FastSpringCheckoutPopupAgainSplitTest>() ==
                FastSpringCheckoutPopupAgainSplitTest.Groups.Enabled)
            {
                path = "/FastSpringCheckoutPopup";
                content = new Dictionary<string, string>
                {
                    { "isTestMode", _isTestMode.ToString()},
                    { "productName", queryParameters.ProductName},
                    {"referrer", queryParameters.Referrer}
                };
            }

            // Values are escaped, so a productName of Mega Pack becomes productName=Mega+Pack;
            // .Result blocks until the text is read.
            var query = new FormUrlEncodedContent(content).ReadAsStringAsync().Result;

            return new UriBuilder(_baseUri)
            {
                Path = path,
                Query = query
            }.Uri;
        }
    }
}
