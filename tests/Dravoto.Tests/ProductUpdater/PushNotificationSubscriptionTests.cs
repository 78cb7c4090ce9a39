/*
 * Checks long polling in PushNotificationSubscription against a scripted handler: the first
 * request fails, the second gets 204 No Content and later ones return a JSON message. The
 * subscription must keep polling through both, wait RetryTimeout after the failure, raise
 * MessageReceived with the body, create its client with LongPollingConnectionTimeout, and build
 * the request URL from base address, geo and escaped user ID.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using Common.Tools.Web;
using PushNotificationsClient;
using Xunit;

namespace Dravoto.Tests.ProductUpdater
{
    public class PushNotificationSubscriptionTests
    {
        /// <summary>
        /// Records the timeout it was asked for and hands back a client over the test's handler.
        /// </summary>
        private class LocalHttpClientFactory : HttpClientFactory
        {
            private readonly HttpMessageHandler _handler;

            public LocalHttpClientFactory(HttpMessageHandler handler) => _handler = handler;

            public TimeSpan Timeout { get; private set; }

            public override HttpClient Create(TimeSpan timeout)
            {
                Timeout = timeout;
                return new HttpClient(_handler);
            }
        }

        [Fact]
        public void LongPollingRetriesAfterAFailureAndRaisesEachMessage()
        {
            var calls = 0;
            var handler = new RecordingHandler(_ =>
            {
                // Polling runs off the test thread, so the call count is raised atomically.
                switch (Interlocked.Increment(ref calls))
                {
                    case 1: throw new HttpRequestException("offline");
                    case 2: return new HttpResponseMessage(HttpStatusCode.NoContent);
                    default: return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("{\"Id\":\"7\"}") };
                }
            });
            var factory = new LocalHttpClientFactory(handler);
            // The space in the user ID checks that it is escaped as %20.
            var subscription = new PushNotificationSubscription("https://ns.example", "de", "user 1", factory)
            {
                RetryTimeout = TimeSpan.FromMilliseconds(300),
                LongPollingConnectionTimeout = TimeSpan.FromMinutes(35)
            };
            var received = new ManualResetEventSlim();
            string message = null;
            subscription.MessageReceived += m =>
            {
                message = m;
                received.Set();
            };

            using (var cancellation = new CancellationTokenSource())
            {
                var started = DateTime.UtcNow;
                subscription.Start(cancellation.Token);
                Assert.True(received.Wait(TimeSpan.FromSeconds(5)));
                // Only the retry wait after the failure accounts for this much time; 250 ms rather
                // than 300 leaves slack for timing.
                Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(250));
                // Cancelling ends the polling loop so it does not keep running after the test.
                cancellation.Cancel();
            }

            Assert.Equal("{\"Id\":\"7\"}", message);
            Assert.Equal(TimeSpan.FromMinutes(35), factory.Timeout);
            Assert.Equal("https://ns.example/api/v1/notifications?geo=de&userId=user%201", handler.Requests[0].Message.RequestUri.AbsoluteUri);
        }
    }
}
