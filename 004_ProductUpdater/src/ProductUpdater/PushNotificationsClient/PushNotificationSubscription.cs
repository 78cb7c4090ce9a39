/*
 * Runs a background loop that keeps one HTTP GET open against the service at a time. Every
 * successful response body is passed to the MessageReceived subscribers. A 204 answer starts the
 * next poll at once, while an error status or a failed request first waits RetryTimeout. The loop
 * runs until the token passed to Start is cancelled.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Common.Tools.Web;

namespace PushNotificationsClient
{
    /// <summary>
    /// Long-polls the notification service for this user and country, raising each message it answers,
    /// and waits RetryTimeout after a failed request.
    /// </summary>
    public class PushNotificationSubscription
    {
        private readonly string _serviceUrl;
        private readonly string _geo;
        private readonly string _userId;
        private readonly HttpClientFactory _httpClientFactory;

        public PushNotificationSubscription(string serviceUrl, string geo, string userId, HttpClientFactory httpClientFactory)
        {
            _serviceUrl = serviceUrl;
            _geo = geo;
            _userId = userId;
            _httpClientFactory = httpClientFactory;
        }

        public TimeSpan RetryTimeout { get; set; } = TimeSpan.FromMinutes(30);

        /// <summary>
        /// Read only once, when the client is created at the start of Poll; RetryTimeout, by
        /// contrast, is read before each wait.
        /// </summary>
        public TimeSpan LongPollingConnectionTimeout { get; set; } = TimeSpan.FromMinutes(35);

        public event Action<string> MessageReceived;

        public Task Start(CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Run(() => Poll(cancellationToken));
        }

        private async Task Poll(CancellationToken cancellationToken)
        {
            // Geo and user id are escaped, so a space becomes %20; a null value makes
            // EscapeDataString throw, which faults the returned task.
            var url = $"{_serviceUrl}/api/v1/notifications?geo={Uri.EscapeDataString(_geo)}&userId={Uri.EscapeDataString(_userId)}";

            using (var httpClient = _httpClientFactory.Create(LongPollingConnectionTimeout))
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    // The filter lets an exception through only after cancellation, ending the
                    // task; other failures are swallowed and fall through to the retry wait.
                    try
                    {
                        var response = await httpClient.GetAsync(url, cancellationToken);
                        if (response.StatusCode == HttpStatusCode.NoContent)
                            continue;

                        if (response.IsSuccessStatusCode)
                        {
                            // Handlers run on the loop itself, so the next poll waits until they
                            // return.
                            MessageReceived?.Invoke(await response.Content.ReadAsStringAsync());
                            continue;
                        }
                    }
                    catch (Exception) when (!cancellationToken.IsCancellationRequested)
                    {
                    }

                    try
                    {
                        // Cancellation during the wait is caught here, and the while condition
                        // then ends the loop.
                        await Task.Delay(RetryTimeout, cancellationToken);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                }
            }
        }
    }
}
