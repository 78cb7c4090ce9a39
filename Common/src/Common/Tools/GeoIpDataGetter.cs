/*
 * Resolves the user's country once per process through a shared singleton. It asks a geo-IP
 * service with a 5-second timeout and accepts only a two-letter answer, upper-cased. Any error or
 * other answer falls back to the machine's current region code.
 */
using System;
using System.Globalization;
using System.Net.Http;

namespace Common.Tools
{
    /// <summary>Where the user is: the two-letter country a geo-IP service gives, else the machine's region.</summary>
    public class GeoIpDataGetter
    {
        private const string CountryServiceUrl = "https://geoip.example/country";
        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads make a single request.
        /// </summary>
        private readonly Lazy<string> _currentCountry = new Lazy<string>(GetCurrentCountry);

        public static GeoIpDataGetter Instance { get; } = new GeoIpDataGetter();

        public string CurrentCountry => _currentCountry.Value;

        private static string GetCurrentCountry()
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                {
                    // Trimming lets an answer such as " us\n" pass the length check and become
                    // "US".
                    var country = client.GetStringAsync(CountryServiceUrl).Result.Trim();
                    if (country.Length == 2)
                        return country.ToUpperInvariant();
                }
            }
            catch (Exception)
            {
            }

            return RegionInfo.CurrentRegion.TwoLetterISORegionName.ToUpperInvariant();
        }
    }
}
