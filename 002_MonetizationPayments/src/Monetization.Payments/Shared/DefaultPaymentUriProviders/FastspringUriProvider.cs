/*
 * Builds a FastSpring product Uri by appending the product name to the base path. The query
 * carries price tags, an optional referrer and, for euro offers, a currency code. The currency is
 * read from the provider on each call.
 */
using Common.Tools.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    public class FastspringUriProvider : IUriProvider
    {
        private readonly IOfferCurrencyProvider _currencyProvider;
        private readonly Uri _baseUri;

        public FastspringUriProvider(IOfferCurrencyProvider currencyProvider, Uri baseUri)
        {
            _currencyProvider = currencyProvider;
            _baseUri = baseUri;
        }

        public Uri ProvideUri(PaymentQueryParametersModel queryParameters)
        {
            var currency = _currencyProvider.GetCurrency();
            var queryDict = new Dictionary<string, string>
            {
                ["tags"] = $"total={queryParameters.Price}"
            };

            // For euro the same price is tagged twice: a Price of 29.95 gives tags
            // total=29.95,total_eur=29.95 before encoding.
            if (currency == Currency.Euro)
            {
                queryDict["tags"] += $",total_eur={queryParameters.Price}";
            }

            // An empty or null referrer leaves the key out of the query entirely.
            if (!string.IsNullOrEmpty(queryParameters.Referrer))
            {
                queryDict["referrer"] = HttpUtility.UrlEncode(queryParameters.Referrer);
            }

            if(currency == Currency.Euro)
            {
                queryDict.Add("currency", currency.ToCurrencyCode());
            }

            // CreateQueryString inserts values without escaping, so tags and referrer are encoded
            // beforehand. Tags are encoded last so that the euro suffix is included.
            queryDict["tags"] = HttpUtility.UrlEncode(queryDict["tags"]);

            string queryString = CreateQueryString(queryDict);

            // With a base path ending in a slash, Path.Combine appends the product name directly
            // after it.
            return new UriBuilder(_baseUri)
            {
                Path = Path.Combine(_baseUri.LocalPath, queryParameters.ProductName),
                Query = queryString
            }.Uri;
        }

        private string CreateQueryString(Dictionary<string, string> queryDict)
        {
            // Pairs are joined in the dictionary's enumeration order, with no escaping of keys or
            // values.
            return string.Join("&", queryDict.Select(s => $"{s.Key}={s.Value}"));
        }
    }
}
