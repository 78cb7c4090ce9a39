/*
 * Holds the switches that control analytics sending and loads them as JSON from a settings URL.
 * When the download or the parsing fails, the caller's defaults are used instead.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;

namespace Analytics.AnalyticsProperties
{
    public class AnalyticsProperties
    {
        public UserBehaviour UserBehaviour { get; set; }
        public YoutubeIssues YoutubeIssues { get; set; }
        public Smurf Smurf { get; set; }
    }

    public class UserBehaviour
    {
        public bool AllowedSendToServer { get; set; }
        /// <summary>
        /// Stays 50 when the JSON has a UserBehaviour object without ChunkSize, because
        /// Newtonsoft.Json keeps initializer values for properties the JSON omits.
        /// </summary>
        public int ChunkSize { get; set; } = 50;
    }

    public class Smurf
    {
        public bool AllowToSend { get; set; }
    }

    public class YoutubeIssues
    {
        public bool AllowToSendDetails { get; set; }
    }

    public class AnalyticsPropertiesProvider
    {
        private readonly HttpClient _client;
        private readonly Uri _analyticsSettingsUri;

        public AnalyticsPropertiesProvider(HttpClient client, Uri analyticsSettingsUri)
        {
            _client = client;
            _analyticsSettingsUri = analyticsSettingsUri;
        }

        public AnalyticsProperties GetAnalyticsProperties(AnalyticsProperties defaultValueProperties)
        {
            var properties = defaultValueProperties;
            try
            {
                // This call blocks until the download finishes. Any exception, and a null result
                // such as the body "null", leaves the defaults in place. A downloaded object
                // replaces the defaults whole, so a section missing from the JSON comes back null.
                properties = JsonConvert.DeserializeObject<AnalyticsProperties>(
                                 _client.GetStringAsync(_analyticsSettingsUri).Result) ?? defaultValueProperties;
            }
            catch (Exception)
            { 
            }

            return properties;
        }
    }
}
