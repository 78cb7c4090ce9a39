/*
 * Fetches the prices JSON as a string and blocks the caller until it arrives. The staging URL is
 * used in the Beta environment and the production URL otherwise.
 */
using System;
using System.Net.Http;
using Common.Tools;
using Common.Tools.Web;

namespace ProductUpdater
{
    /// <summary>The converter's prices JSON from the prices server; null when it cannot be had.</summary>
    public class FvcRemotePricesGetter : IRemotePricesGetter
    {
        private readonly IEnvironmentProvider _environmentProvider;

        public FvcRemotePricesGetter(IEnvironmentProvider environmentProvider)
        {
            _environmentProvider = environmentProvider;
        }

        public string GetPrices()
        {
            var url = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta
                ? "https://staging-prices.example/fvc/prices.json"
                : "https://prices.example/fvc/prices.json";
            try
            {
                // A new client is made for each call and disposed after it, with a 30-second
                // timeout.
                using (var httpClient = new HttpClient(new ProgramIdentificatorHandler()) { Timeout = TimeSpan.FromSeconds(30) })
                    return httpClient.GetStringAsync(url).Result;
            }
            catch (Exception)
            {
                // Any failure, including a timeout surfacing through Result as an
                // AggregateException, gives null, so callers must handle a null string.
                return null;
            }
        }
    }
}
