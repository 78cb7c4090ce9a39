/*
 * Downloads the settings JSON with a 30-second timeout through ProgramIdentificatorHandler. On any
 * failure it reports the exception to Sentry when a client was given and returns null, which
 * Settings treats as all defaults.
 */
using System;
using System.Net.Http;
using Common.Tools.Web;
using SharpRaven;
using SharpRaven.Data;

namespace ProductUpdater
{
    /// <summary>Fetches the remote settings JSON; null, and a report to Sentry, when it cannot.</summary>
    public class SettingsRetriever
    {
        private readonly RavenClient _ravenClient;

        public SettingsRetriever(RavenClient ravenClient)
        {
            _ravenClient = ravenClient;
        }

        public string GetSettings(string url)
        {
            try
            {
                using (var httpClient = new HttpClient(new ProgramIdentificatorHandler()) { Timeout = TimeSpan.FromSeconds(30) })
                    return httpClient.GetStringAsync(url).Result;
            }
            catch (Exception e)
            {
                _ravenClient?.Capture(new SentryEvent(e));
                return null;
            }
        }
    }
}
