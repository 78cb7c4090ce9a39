/*
 * Reads per-pack price settings from a JSON document and serves typed lookups with fallbacks. The
 * constructor deserializes the JSON into one dictionary per pack type and keeps only the one the
 * pack type selects. The public GetValue overloads all funnel into one generic lookup. That lookup
 * returns the caller's default whenever the JSON was null, the pack section was absent, the key is
 * missing or the value fails to parse. For example, with {"Gold":{"price":9.99}} and
 * PackType.Gold, GetValue("price", 0m) yields 9.99 and GetValue("other", 5) yields 5.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Monetization.Payments
{
    public class PriceExtractor : IPriceExtractor
    {
        /// <summary>
        /// Section for the chosen pack; stays null when the JSON or the pack section is missing,
        /// which turns every lookup into its default.
        /// </summary>
        private readonly Dictionary<string, JToken> _packPrice;

        public PriceExtractor(string pricesJson, PackType packType)
        {
            if (pricesJson == null)
            {
                return;
            }

            // Reading fractions as decimal keeps a value such as 9.99 exact instead of passing it
            // through a double.
            var settings = new JsonSerializerSettings {FloatParseHandling = FloatParseHandling.Decimal};
            var prices = JsonConvert.DeserializeObject<VariantPrices>(pricesJson, settings);

            if (prices == null)
            {
                return;
            }

            switch (packType)
            {
                case PackType.KingLevel:
                    _packPrice = prices.KingLevel;
                    break;
                case PackType.SuperSale:
                    _packPrice = prices.SuperSale;
                    break;
                case PackType.Gold:
                    _packPrice = prices.Gold;
                    break;
                case PackType.RemoveBranding:
                    _packPrice = prices.RemoveBranding;
                    break;
                case PackType.Subtitles:
                    _packPrice = prices.Subtitles;
                    break;
                case PackType.SuperSpeed:
                    _packPrice = prices.SuperSpeed;
                    break;
                case PackType.Web:
                    _packPrice = prices.Web;
                    break;
                case PackType.Mp3:
                    _packPrice = prices.Mp3;
                    break;
                case PackType.Mega:
                    _packPrice = prices.Mega;
                    break;
                case PackType.FvdRemoveBranding:
                // FvdRemoveBranding has no section in the JSON model, so it and any unlisted pack
                // type are rejected.
                default:
                    throw new ArgumentOutOfRangeException();
            }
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
            JToken token;
            T result;

            if (_packPrice != null && _packPrice.TryGetValue(priceKey, out token))
            {
                try
                {
                    // A value that can't be converted to T, such as non-numeric text read as an
                    // int, falls back to the default.
                    result = token.Value<T>();
                }
                catch (FormatException)
                {
                    result = defaultValue;
                }
            }
            else
            {
                return defaultValue;
            }

            return result;
        }

        private class VariantPrices
        {
            public Dictionary<string, JToken> Gold { get; set; }
            public Dictionary<string, JToken> RemoveBranding { get; set; }
            public Dictionary<string, JToken> Subtitles { get; set; }
            public Dictionary<string, JToken> SuperSpeed { get; set; }
            public Dictionary<string, JToken> Web { get; set; }
            public Dictionary<string, JToken> Mp3 { get; set; }
            public Dictionary<string, JToken> Mega { get; set; }
            public Dictionary<string, JToken> KingLevel { get; set; }
            public Dictionary<string, JToken> SuperSale { get; set; }
        }
    }
}
