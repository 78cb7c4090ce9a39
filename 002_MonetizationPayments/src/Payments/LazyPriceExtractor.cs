/*
 * Looks up a price value in JSON that it reads from remote settings and reparses on every call, so
 * changes to the settings take effect without rebuilding this object. Top-level property names are
 * comma-separated country lists, each mapping pack names to objects of price keys. The first list
 * that contains the country wins; otherwise all_others is used. The caller's default fills blank
 * JSON or any missing level, and the three public overloads only fix T.
 */
using System;
using System.Linq;
using Common.Tools.AutonomousRemoteSettings;
using Newtonsoft.Json.Linq;

namespace Monetization.Payments
{
    public class LazyPriceExtractor : IPriceExtractor
    {
        private readonly IAutonomousRemoteSettings _remoteSettings;
        private readonly string _country;
        private readonly string _packName;

        public LazyPriceExtractor(IAutonomousRemoteSettings remoteSettings, string country, string packName)
        {
            _remoteSettings = remoteSettings;
            _country = country;
            _packName = packName;
        }

        public int GetValue(string priceKey, int defaultValue)
        {
            return GetValue<int>(priceKey, defaultValue);
        }

        public decimal GetValue(string priceKey, decimal defaultValue)
        {
            return GetValue<decimal>(priceKey, defaultValue);
        }

        public string GetValue(string priceKey, string defaultValue)
        {
            return GetValue<string>(priceKey, defaultValue);
        }

        private T GetValue<T>(string priceKey, T defaultValue)
        {
            var json = _remoteSettings.Settings;

            if (string.IsNullOrWhiteSpace(json))
                return defaultValue;

            // Parsed with default settings, so fractional numbers are read as double before
            // Value<T> converts them, unlike the decimal parsing in LegacyPriceExtractor.
            var pricesObject = JObject.Parse(json);

            foreach (JProperty prop in pricesObject.Properties())
            {
                // Matching is case-insensitive and skips empty entries, e.g. key "US,ca" matches
                // country "CA"; once matched, a missing pack or key returns the default without
                // trying all_others.
                if (prop.Name.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(_country, StringComparer.InvariantCultureIgnoreCase))
                {
                    var countryPackPrices = prop.Value[_packName];

                    var value = countryPackPrices?[priceKey];
                    return value != null ? value.Value<T>() : defaultValue;
                }
            }

            var allOthers = pricesObject["all_others"]?[_packName]?[priceKey];

            return allOthers != null ? allOthers.Value<T>() : defaultValue;
        }
    }
}
