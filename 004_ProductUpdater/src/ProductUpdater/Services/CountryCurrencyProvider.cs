/*
 * Chooses the offer currency from the country code given at construction.
 */
using System;
using System.Linq;
using Monetization.Payments;

namespace ProductUpdater.Services
{
    /// <summary>Euro in the euro area, else US dollars.</summary>
    public class CountryCurrencyProvider : IOfferCurrencyProvider
    {
        private static readonly string[] EuroArea =
        {
            "AT", "BE", "HR", "CY", "EE", "FI", "FR", "DE", "GR", "IE", "IT", "LV", "LT", "LU", "MT", "NL", "PT", "SK", "SI", "ES",
            "AD", "MC", "SM", "VA", "ME", "XK"
        };

        private readonly string _country;

        public CountryCurrencyProvider(string country)
        {
            _country = country;
        }

        /// <summary>
        /// Matching ignores case, so "de" gives Euro; any other code, or null, gives Usd.
        /// </summary>
        public Currency GetCurrency() => EuroArea.Contains(_country, StringComparer.OrdinalIgnoreCase) ? Currency.Euro : Currency.Usd;
    }
}
