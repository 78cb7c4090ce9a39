/*
 * Polls the subscriptions endpoint for one user and raises SubscriptionsStateLoaded with the
 * parsed list. Start creates a timer that fires at once and then every interval; Stop disposes it,
 * and Stop before Start does nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Tools;
using Common.Tools.Web;
using Newtonsoft.Json;
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    /// <summary>Loads the user's subscriptions from the subscriptions server at once and then at every interval, until stopped.</summary>
    public class PeriodicSubscriptionsStateLoader : IPeriodicSubscriptionsStateLoader
    {
        private readonly IHttpClient _httpClient;
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly string _userId;
        private readonly TimeSpan _interval;
        private Timer _timer;

        public PeriodicSubscriptionsStateLoader(IHttpClient httpClient, IEnvironmentProvider environmentProvider, string userId, TimeSpan interval)
        {
            _httpClient = httpClient;
            _environmentProvider = environmentProvider;
            _userId = userId;
            _interval = interval;
        }

        public event Action<IEnumerable<Subscription>> SubscriptionsStateLoaded;

        public void Start()
        {
            // Due time zero runs the first load immediately; the callback runs on a thread-pool
            // thread, so handlers are not called on the UI thread.
            _timer = new Timer(_ => Load(), null, TimeSpan.Zero, _interval);
        }

        public void Stop()
        {
            _timer?.Dispose();
        }

        private void Load()
        {
            var host = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta ? "staging-subscriptions.example" : "subscriptions.example";
            try
            {
                // Blocks the timer thread until the response arrives; any exception, in the
                // request or in parsing, skips this round and the next tick tries again.
                var json = _httpClient.GetStringAsync($"https://{host}/api/v1/users/{_userId}/subscriptions").Result;
                // A JSON null becomes an empty array, so handlers never receive null.
                SubscriptionsStateLoaded?.Invoke(JsonConvert.DeserializeObject<Subscription[]>(json) ?? new Subscription[0]);
            }
            catch (Exception)
            {
            }
        }
    }
}
