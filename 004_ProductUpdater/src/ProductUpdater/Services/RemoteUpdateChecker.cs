/*
 * Reports whether a newer version exists by fetching a text file named after the product's app
 * type from the update host (staging in Beta) and comparing the parsed version with the installed
 * one.
 */
using System;
using Common.Tools;
using Common.Tools.Web;
using FmUpdater;
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    /// <summary>Compares a product's version with the newest one the update server names.</summary>
    public class RemoteUpdateChecker : IUpdateChecker
    {
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IHttpClient _httpClient;

        public RemoteUpdateChecker(IEnvironmentProvider environmentProvider, IHttpClient httpClient)
        {
            _environmentProvider = environmentProvider;
            _httpClient = httpClient;
        }

        public bool IsNewVersionAvailable(IDravotoApplication dravotoApplication)
        {
            var host = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta ? "staging-update.example" : "update.example";
            try
            {
                var latest = _httpClient.GetStringAsync($"https://{host}/versions/{dravotoApplication.AppType.GetString()}.txt").Result;
                // Whitespace such as a trailing newline is trimmed first. Example: "2.1.0" against
                // 2.0.5 gives true; an equal version, unparsable text or any request error gives
                // false.
                return Version.TryParse(latest.Trim(), out var version) && version > dravotoApplication.CurrentVersion;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
