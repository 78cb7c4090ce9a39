/*
 * Stands in for the network under an HttpClient in tests. Each request sent through it is answered
 * by a supplied function, or with an empty 200 OK, and is logged together with its body read as
 * text. Tests read the log through the Requests snapshot, or through WaitFor when requests are
 * sent from another thread. RecordedRequest.Form turns a form-encoded body into name/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Dravoto.Tests
{
    /// <summary>Answers every request locally and records it with its body.</summary>
    public class RecordingHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> _answer;
        private readonly List<RecordedRequest> _requests = new List<RecordedRequest>();

        public RecordingHandler(Func<HttpRequestMessage, HttpResponseMessage> answer = null)
        {
            _answer = answer ?? (_ => new HttpResponseMessage(HttpStatusCode.OK));
        }

        public List<RecordedRequest> Requests
        {
            // Returns a copy taken under the lock, so callers can enumerate it while further
            // requests are still being added.
            get { lock (_requests) return _requests.ToList(); }
        }

        /// <summary>The requests once at least <paramref name="count"/> have arrived (or after five seconds).</summary>
        public List<RecordedRequest> WaitFor(int count)
        {
            // Polls every 10 ms for up to five seconds and returns whatever has arrived, even if
            // that is fewer than count. The extra 50 ms pause runs in both cases, so requests
            // landing just after the count is reached are included too.
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (Requests.Count < count && DateTime.UtcNow < deadline)
                Thread.Sleep(10);
            Thread.Sleep(50);
            return Requests;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The body is read and the request is logged before the answer runs, so a request
            // counts even if the answer throws. The body is null when there is no content.
            var body = request.Content?.ReadAsStringAsync().Result;
            lock (_requests)
                _requests.Add(new RecordedRequest(request, body));
            try
            {
                return Task.FromResult(_answer(request));
            }
            catch (Exception e)
            {
                // An exception from the answer reaches the caller as a faulted task rather than
                // being thrown from SendAsync itself.
                return Task.FromException<HttpResponseMessage>(e);
            }
        }
    }

    public class RecordedRequest
    {
        public RecordedRequest(HttpRequestMessage message, string body)
        {
            Message = message;
            Body = body;
        }

        public HttpRequestMessage Message { get; }
        public string Body { get; }

        /// <summary>
        /// Splits a form-encoded body, turning '+' into a space before unescaping, so
        /// "a=1&amp;b=x+y%21" gives a→"1" and b→"x y!". A pair without '=', a repeated name or a
        /// null Body makes this throw.
        /// </summary>
        public Dictionary<string, string> Form => Body.Split('&')
            .Select(pair => pair.Split('='))
            .ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1].Replace('+', ' ')));
    }
}
