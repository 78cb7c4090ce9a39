/*
 * Batches analytics payloads in memory, writes each one to a persistent string storage, and posts
 * batches to a backend URL as a JSON array. A batch is posted once it reaches
 * UserBehaviour.ChunkSize or when a send is forced. The storage's snapshot operations track what
 * is still unsent. After a successful post the storage is rolled back to its snapshot and the
 * items still buffered are appended again; after a failed post the appended entries are committed
 * and stay. One lock guards both the buffer and the storage, for callers and for the HTTP
 * continuations alike.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Analytics.Common
{
    using global::Analytics.AnalyticsProperties;

    public class AccumulativeHttpSender : IDisposable
    {
        private readonly List<object> _container = new List<object>();
        private readonly UserBehaviour _userBehaviour;
        private readonly HttpClient _httpClient;
        private readonly Uri _analyticsBackendUrl;
        private readonly IPersistentStringStorage _persistentStringStorage;
        private readonly object _locker = new object();

        public AccumulativeHttpSender(HttpClient httpClient, Uri analyticsBackendUrl,
            IPersistentStringStorage persistentStringStorage, UserBehaviour userBehaviour)
        {
            _httpClient = httpClient;
            _analyticsBackendUrl = analyticsBackendUrl;
            _persistentStringStorage = persistentStringStorage;
            _userBehaviour = userBehaviour;
        }

        /// <summary>
        /// Does nothing when sending is disabled. With a ChunkSize of 50, the 50th queued item
        /// triggers a post of all 50, while sendRightNow posts whatever is queued, even a single
        /// item.
        /// </summary>
        public void Send(object content, bool sendRightNow = false, bool sendSynchronously = false)
        {
            if (!_userBehaviour.AllowedSendToServer) return;

            lock (_locker)
            {
                _container.Add(content);
                _persistentStringStorage?.StateSafeAppend(JsonConvert.SerializeObject(content));

                if (sendRightNow || _container.Count >= _userBehaviour.ChunkSize)
                {
                    // The batch is copied before the buffer is cleared, so items queued later do
                    // not join a post that is already in flight.
                    var container = new List<object>(_container);
                    _container.Clear();

                    Send(container, sendSynchronously);
                }
            }
        }

        private void Send(IList<object> container, bool sendSynchronously = false)
        {
            if (container == null) return;

            var jsonSerializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Include
            };

            var jsonString = JsonConvert.SerializeObject(container, jsonSerializerSettings);
            var httpContent = new StringContent(jsonString);

            // On this path the caller waits for the post itself. A failed or cancelled post
            // surfaces as an AggregateException and goes to HandleErrorMessage, while the success
            // handler still runs as a continuation.
            if (sendSynchronously)
            {
                var postTask = _httpClient.PostAsync(_analyticsBackendUrl, httpContent);
                postTask.ContinueWith(HandleSuccessfulSending, TaskContinuationOptions.OnlyOnRanToCompletion);

                try
                {
                    postTask.Wait();
                }
                catch (AggregateException)
                {
                    HandleErrorMessage(postTask);
                }
            }
            else
            {
                var postTask = _httpClient.PostAsync(_analyticsBackendUrl, httpContent);
                postTask.ContinueWith(HandleErrorMessage, TaskContinuationOptions.NotOnRanToCompletion);
                postTask.ContinueWith(HandleSuccessfulSending, TaskContinuationOptions.OnlyOnRanToCompletion);
            }
        }

        private void HandleSuccessfulSending(Task<HttpResponseMessage> postTask)
        {
            lock (_locker)
            {
                // A non-success status code is handled the same way as a transport failure.
                if (postTask.Result.IsSuccessStatusCode)
                {
                    _persistentStringStorage?.StateSafeRollback();
                    _container.ForEach(content => _persistentStringStorage?.StateSafeAppend(JsonConvert.SerializeObject(content)));
                }
                else
                    HandleErrorMessage(postTask);
            }
        }

        private void HandleErrorMessage(Task<HttpResponseMessage> postTask)
        {
            lock (_locker)
                _persistentStringStorage?.StateSafeCommit();
        }

        /// <summary>
        /// Posts the remaining items synchronously. If the buffer is empty, an empty JSON array is
        /// still posted.
        /// </summary>
        public void Dispose()
        {
            if (!_userBehaviour.AllowedSendToServer) return;

            lock (_locker)
            {
                Send(_container, true);
                _container.Clear();
            }
        }
    }
}
