/*
 * Performs the same country, pack and key lookup as LazyPriceExtractor, but on a JSON string fixed
 * at construction, which is still reparsed on every GetValue call. The first property whose
 * comma-separated name list contains the country, compared case-insensitively, wins. Otherwise
 * all_others is consulted. The default is returned for blank JSON or any missing level.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Monetization.Payments
{
    public class LegacyPriceExtractor : IPriceExtractor
    {
        private readonly string _pricesJson;
        private readonly string _country;
        private readonly string _packName;

        public LegacyPriceExtractor(string pricesJson, string country, string packName)
        {
            _pricesJson = pricesJson;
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
            if (string.IsNullOrWhiteSpace(_pricesJson))
                return defaultValue;

            // Decimal float handling keeps prices such as 9.99 exact, so they are not read as
            // double first.
            var reader = new JsonTextReader(new StringReader(_pricesJson)) {FloatParseHandling = FloatParseHandling.Decimal};
            var pricesObject = JObject.Load(reader);

            foreach (var prop in pricesObject.Properties())
            {
                if (prop.Name.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(_country, StringComparer.InvariantCultureIgnoreCase))
                {
                    // A matching country ends the search even when its pack or key is missing, so
                    // all_others never fills in for a country that is listed.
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
