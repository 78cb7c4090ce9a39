/*
 * Posts each event as JSON to one of two endpoints, chosen by environment, without waiting for the
 * response. The body holds the event's class name, the event object itself as properties, the
 * country and user id given at construction, and the UTC time of sending.
 */
using System;
using System.Net.Http;
using System.Text;
using Common.Tools;
using Newtonsoft.Json;

namespace Analytics.RealtimeDiagnostics
{
    /// <summary>Sends every event, its type name and properties, with the user's country and id to the realtime diagnostics server.</summary>
    public class RealtimeEventsSender : IAnalyticsSender
    {
        private readonly HttpClient _httpClient;
        private readonly string _geo;
        private readonly string _userId;
        private readonly IEnvironmentProvider _environmentProvider;

        public RealtimeEventsSender(HttpClient httpClient, string geo, string userId, IEnvironmentProvider environmentProvider)
        {
            _httpClient = httpClient;
            _geo = geo;
            _userId = userId;
            _environmentProvider = environmentProvider;
        }

        public bool Send(IEvent @event)
        {
            // The environment is asked on every send, so a switch to Beta takes effect with the
            // next event.
            var url = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta
                ? "https://staging-realtime.example/api/events"
                : "https://realtime.example/api/events";
            var body = JsonConvert.SerializeObject(new
            {
                name = @event.GetType().Name,
                properties = @event,
                geo = _geo,
                userId = _userId,
                time = DateTime.UtcNow
            });

            // The post is not awaited. Reading task.Exception in the continuation observes a
            // fault, and true is returned before the server answers, whatever its answer.
            _httpClient.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"))
                .ContinueWith(task => task.Exception);
            return true;
        }
    }
}
