/*
 * Checks AccumulativeHttpSender against in-process HTTP handlers, with a temporary file as
 * persistent storage. Events are expected to go out as JSON arrays: in chunks of ChunkSize (two
 * here), at once when sendRightNow is set, and on Dispose for anything left over. When sending is
 * not allowed, nothing is posted or stored. Otherwise each event waits in storage as one Base64
 * line of its JSON until a post succeeds, and it stays there on an error status or a cancelled
 * request. Several tests poll the file against a deadline because delivery runs in the background.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Analytics.AnalyticsProperties;
using Analytics.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Dravoto.Tests.Analytics
{
    public class AccumulativeHttpSenderTests : IDisposable
    {
        private static readonly Uri Backend = new Uri("https://analytics.example/events");
        /// <summary>
        /// xUnit builds one instance per test, so each test gets a fresh temp file, and Dispose
        /// deletes it.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public void Dispose() => File.Delete(_file);

        /// <summary>
        /// ChunkSize 2 means two plain Sends fill a batch; storage stays null in the tests that
        /// never inspect the file.
        /// </summary>
        private static AccumulativeHttpSender Sender(HttpMessageHandler handler, bool allowed = true, IPersistentStringStorage storage = null) =>
            new AccumulativeHttpSender(new HttpClient(handler), Backend, storage, new UserBehaviour { AllowedSendToServer = allowed, ChunkSize = 2 });

        /// <summary>
        /// Parses the request body as a JSON array and returns each element's name in order, so
        /// batch contents can be compared.
        /// </summary>
        private static string[] Names(RecordedRequest request) =>
            JArray.Parse(request.Body).Select(e => (string)e["name"]).ToArray();

        [Fact]
        public void EventsGoOutAsJsonArraysByChunkAtOnceAndOnDispose()
        {
            var handler = new RecordingHandler();
            using (var sender = Sender(handler))
            {
                sender.Send(new { name = "a" });
                // One event is below the chunk size of two, so nothing is posted yet.
                Assert.Empty(handler.Requests);
                sender.Send(new { name = "b" });
                // sendRightNow with sendSynchronously is expected to post this event alone, after
                // the full batch of a and b.
                sender.Send(new { name = "now" }, sendRightNow: true, sendSynchronously: true);
                // This event stays below the chunk size; leaving the using block disposes the
                // sender, which is expected to post it as the third request.
                sender.Send(new { name = "left" });
            }

            var requests = handler.WaitFor(3);
            Assert.Equal(3, requests.Count);
            Assert.All(requests, r => Assert.Equal(Backend, r.Message.RequestUri));
            Assert.Equal(new[] { "a", "b" }, Names(requests[0]));
            Assert.Equal(new[] { "now" }, Names(requests[1]));
            Assert.Equal(new[] { "left" }, Names(requests[2]));
        }

        [Fact]
        public void NothingIsSentOrStoredWhenSendingIsNotAllowed()
        {
            var handler = new RecordingHandler();
            var storage = new PersistentStringStorage(_file);
            using (var sender = Sender(handler, allowed: false, storage: storage))
                sender.Send(new { name = "a" }, sendRightNow: true);
            storage.Dispose();

            Assert.Empty(handler.Requests);
            // An empty file shows the refused event was not persisted either, even with
            // sendRightNow set.
            Assert.Equal("", File.ReadAllText(_file));
        }

        [Fact]
        public void StorageKeepsEventsUntilASendSucceeds()
        {
            // Every request throws as if the machine were offline, so the synchronous send fails
            // and the event has to remain stored.
            var failing = new RecordingHandler(_ => throw new HttpRequestException("offline"));
            var storage = new PersistentStringStorage(_file);
            Sender(failing, storage: storage).Send(new { name = "kept" }, sendRightNow: true, sendSynchronously: true);

            var line = Assert.Single(ReadStorage());
            // Each stored line is the event's compact JSON, UTF-8 encoded and then Base64 encoded.
            Assert.Equal("{\"name\":\"kept\"}", Encoding.UTF8.GetString(Convert.FromBase64String(line)));
            storage.Dispose();

            // A new storage over the same file plus a working handler: sending another event is
            // expected to clear the file, kept line included.
            storage = new PersistentStringStorage(_file);
            Sender(new RecordingHandler(), storage: storage).Send(new { name = "sent" }, sendRightNow: true);
            // This send is asynchronous, so the file is polled for up to five seconds before the
            // final check.
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (ReadStorage().Any() && DateTime.UtcNow < deadline)
                Thread.Sleep(10);
            Assert.Empty(ReadStorage());
            storage.Dispose();
        }

        [Fact]
        public void StorageKeepsEventsWhenTheBackendAnswersAnErrorOrTimesOut()
        {
            // One handler answers 500; the other returns an already cancelled task, the way a
            // timed-out request ends in HttpClient.
            var handlers = new HttpMessageHandler[] { new RecordingHandler(_ => new HttpResponseMessage(HttpStatusCode.InternalServerError)), new TimedOutHandler() };
            foreach (var handler in handlers)
            {
                var storage = new PersistentStringStorage(_file);
                Sender(handler, storage: storage).Send(new { name = "kept" }, sendRightNow: true);
                // A fixed 200 ms wait gives the background send time to end before the file is
                // checked.
                Thread.Sleep(200);

                Assert.Single(ReadStorage());
                storage.Dispose();
            }
        }

        [Fact]
        public void EventsStoredWhileABatchIsOnItsWayStayStoredOnceItIsDelivered()
        {
            // The held handler keeps the first post pending, so the second event is stored while
            // that batch is in flight.
            var handler = new HeldHandler();
            var storage = new PersistentStringStorage(_file);
            var sender = Sender(handler, storage: storage);
            sender.Send(new { name = "sent" }, sendRightNow: true);
            sender.Send(new { name = "later" });
            // Completing the held request with OK must remove only the delivered event; the line
            // added meanwhile has to survive.
            handler.Answer.SetResult(new HttpResponseMessage(HttpStatusCode.OK));

            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (ReadStorage().Length != 1 && DateTime.UtcNow < deadline)
                Thread.Sleep(10);
            var line = Assert.Single(ReadStorage());
            Assert.Equal("{\"name\":\"later\"}", Encoding.UTF8.GetString(Convert.FromBase64String(line)));
            storage.Dispose();
        }

        /// <summary>
        /// Returns one shared pending task for every request, letting a test decide when and how
        /// the post completes.
        /// </summary>
        private class HeldHandler : HttpMessageHandler
        {
            public readonly TaskCompletionSource<HttpResponseMessage> Answer = new TaskCompletionSource<HttpResponseMessage>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) => Answer.Task;
        }

        /// <summary>
        /// Answers every request with a task that is already cancelled.
        /// </summary>
        private class TimedOutHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromCanceled<HttpResponseMessage>(new CancellationToken(true));
        }

        /// <summary>
        /// FileShare.ReadWrite lets the file be read while the storage still holds it open; only
        /// non-empty lines are returned.
        /// </summary>
        private string[] ReadStorage()
        {
            using (var stream = new FileStream(_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
