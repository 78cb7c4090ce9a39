/*
 * Checks how Analytics fans events out to its senders. Each sender gets each event, and a blocked
 * instance sends nothing. An event that no sender maps raises ArgumentException, and null raises
 * ArgumentNullException. OneTimeAnalytics lets each event type through only once. ListSender
 * records what it receives and answers Send with a fixed value that says whether it mapped the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Analytics;
using Analytics.Events.FVC;
using Analytics.Google;
using Xunit;

namespace Dravoto.Tests.Analytics
{
    public class AnalyticsTests
    {
        private class ListSender : IAnalyticsSender
        {
            private readonly bool _maps;

            public ListSender(bool maps) => _maps = maps;

            public List<IEvent> Received { get; } = new List<IEvent>();

            public bool Send(IEvent @event)
            {
                Received.Add(@event);
                return _maps;
            }
        }

        [Fact]
        public void AnEventGoesToEverySenderAndOutAsAGoogleAnalyticsHit()
        {
            var handler = new RecordingHandler();
            var other = new ListSender(false);
            // The Google sender maps this event and the ListSender does not; the event is still
            // expected to reach both.
            var analytics = new global::Analytics.Analytics(false, new IAnalyticsSender[] { new GoogleAnalyticsSender(new HttpClient(handler), "client"), other });

            analytics.HandleEvent(new FeedbackSentEvent(9));

            Assert.Single(other.Received);
            var hit = Assert.Single(handler.WaitFor(1)).Form;
            Assert.Equal("send_feedback", hit["ea"]);
            // The hit's el field carries the number passed to FeedbackSentEvent.
            Assert.Equal("9", hit["el"]);
        }

        [Fact]
        public void BlockedSendingSendsNothingAndAnUnmappedEventThrows()
        {
            var sender = new ListSender(false);

            // With the first argument true, the event is expected to reach no sender at all.
            new global::Analytics.Analytics(true, new[] { sender }).HandleEvent(new DonateClickedEvent());
            Assert.Empty(sender.Received);

            var analytics = new global::Analytics.Analytics(false, new[] { sender });
            // The only sender returns false, so no sender mapped the event, and HandleEvent is
            // expected to throw.
            Assert.Throws<ArgumentException>(() => analytics.HandleEvent(new DonateClickedEvent()));
            Assert.Throws<ArgumentNullException>(() => analytics.HandleEvent(null));
        }

        [Fact]
        public void OneTimeAnalyticsPassesEachEventTypeOnce()
        {
            var sender = new ListSender(true);
            var analytics = new OneTimeAnalytics(new global::Analytics.Analytics(false, new[] { sender }));

            // This second DonateClickedEvent repeats its type and is expected to be dropped.
            analytics.HandleEvent(new DonateClickedEvent());
            analytics.HandleEvent(new DonateClickedEvent());
            analytics.HandleEvent(new GoldPackBannerShowEvent());

            Assert.Equal(new[] { typeof(DonateClickedEvent), typeof(GoldPackBannerShowEvent) }, sender.Received.ConvertAll(e => e.GetType()));
        }
    }
}
