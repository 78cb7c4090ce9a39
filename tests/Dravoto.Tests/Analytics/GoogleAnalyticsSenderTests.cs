/*
 * Checks that GoogleAnalyticsSender posts each event it maps as a form-encoded Measurement
 * Protocol hit. Each hit carries a tracking id chosen by the event, the client id, a category, an
 * action and a label. Some events follow extra rules: wizard shows count once per session id, a
 * launch adds custom dimensions and a session start, and delayed events wait for shutdown. Once a
 * seamless client id is set, earlier and later events are copied to a second tracking id. Dispose
 * resets the static FreeFvdConfigToggle so that one test's setting does not leak into the next.
 */
using System;
using System.Linq;
using System.Net.Http;
using Analytics;
using Analytics.Events.FVC;
using Analytics.Events.FVD;
using Analytics.Events.KingLevel;
using Analytics.Google;
using Toggling;
using Xunit;

namespace Dravoto.Tests.Analytics
{
    public class GoogleAnalyticsSenderTests : IDisposable
    {
        private readonly RecordingHandler _handler = new RecordingHandler();
        private readonly GoogleAnalyticsSender _sender;

        public GoogleAnalyticsSenderTests()
        {
            _sender = new GoogleAnalyticsSender(new HttpClient(_handler), "client-1");
        }

        public void Dispose() => Configuration.Add(new FreeFvdConfigToggle(false));

        [Fact]
        public void MappedEventPostsOneMeasurementProtocolHit()
        {
            Assert.True(_sender.Send(new PaymentUrlRequestErrorEvent("Timeout")));

            var request = Assert.Single(_handler.WaitFor(1));
            Assert.Equal(HttpMethod.Post, request.Message.Method);
            Assert.Equal("https://www.google-analytics.com/collect", request.Message.RequestUri.ToString());
            // The body is compared as one exact string, so the order of its fields matters.
            Assert.Equal("v=1&t=event&tid=UA-XXXXXXXX-10&cid=client-1&ec=DDL&ea=payment_url_request_error&el=Timeout", request.Body);
        }

        [Fact]
        public void WizardSessionEventIsSentOncePerSession()
        {
            var session = Guid.NewGuid();
            _sender.Send(new GoldPackShowWizardEvent(session));
            // Repeating the same session id is expected to post nothing; a new id posts again, so
            // there are two hits in all.
            _sender.Send(new GoldPackShowWizardEvent(session));
            _sender.Send(new GoldPackShowWizardEvent(Guid.NewGuid()));

            var hits = _handler.WaitFor(2);
            Assert.Equal(2, hits.Count);
            Assert.All(hits, hit => Assert.Equal("show_gold_purchase_form", hit.Form["ea"]));
        }

        [Fact]
        public void ApplicationLaunchCarriesCustomDimensionsAndStartsASession()
        {
            // With the free toggle on, the category is expected to read Launch_free and the hit to
            // carry sc=start.
            Configuration.Add(new FreeFvdConfigToggle(true));
            _sender.Send(new FvdApplicationLaunchEvent("FVD", "1.2.3"));

            var hit = Assert.Single(_handler.WaitFor(1));
            Assert.Equal("v=1&t=event&tid=UA-XXXXXXXX-2&cid=client-1&ec=Launch_free&ea=Start&cd1=FVD&cd2=1.2.3&sc=start", hit.Body);
        }

        [Fact]
        public void DelayedEventIsPostedAtShutdownOnlyWhenItStillNeedsSending()
        {
            var wanted = new MegaPackAdvertisingShow();
            // Send accepts both delayed events without posting; only the one flagged NeedToSend
            // before shutdown is expected to go out.
            Assert.True(_sender.Send(wanted));
            Assert.True(_sender.Send(new MegaPackAdvertisingShow()));
            wanted.NeedToSend = true;
            Assert.Empty(_handler.Requests);

            _sender.HandleApplicationShutdown();

            var hit = Assert.Single(_handler.WaitFor(1)).Form;
            Assert.Equal("Mega Pack", hit["ec"]);
            Assert.Equal("show_banner", hit["ea"]);
        }

        [Fact]
        public void SeamlessCopiesWaitForTheSeamlessClientId()
        {
            _sender.Send(new DonateClickedEvent());
            _sender.Send(new GoldPackBannerShowEvent());
            Assert.Equal(2, _handler.WaitFor(2).Count);

            // Setting the id is expected to replay the two earlier events under the seamless
            // tracking id and client id.
            _sender.SeamlessClientId = "seamless-1";

            var copies = _handler.WaitFor(4).Skip(2).Select(r => r.Form).ToList();
            Assert.Equal(new[] { "donate_clicked", "show_banner" }, copies.Select(c => c["ea"]));
            Assert.All(copies, c => Assert.Equal("UA-XXXXXXXX-59", c["tid"]));
            Assert.All(copies, c => Assert.Equal("seamless-1", c["cid"]));

            _sender.Send(new DonateClickedEvent());
            // From then on, each new event is expected to post twice: once normally and once as a
            // seamless copy.
            Assert.Equal(6, _handler.WaitFor(6).Count);
        }

        [Fact]
        public void ExitOfferEventsUseTheirApplicationsTrackingId()
        {
            // The application passed to the factory picks the tracking id of its hits.
            IExitOfferEventsFactory fvd = new ExitOfferEventsFactory(App.Fvd);
            _sender.Send(fvd.CreateKingLevelPayPalUnlimitedClickEvent());
            var hit = Assert.Single(_handler.WaitFor(1)).Form;
            Assert.Equal("UA-XXXXXXXX-48", hit["tid"]);
            Assert.Equal("Exit Popup", hit["ec"]);
            Assert.Equal("exit_popup_clicked_paypal", hit["ea"]);

            _sender.Send(new ExitOfferEventsFactory(App.Fvc).CreateKingLevelClosedEvent());
            Assert.Equal("UA-XXXXXXXX-10", _handler.WaitFor(2)[1].Form["tid"]);
        }

        [Fact]
        public void ExperimentDeterminationReportsAllItsElapsedSeconds()
        {
            _sender.Send(new RemoteExperimentDeterminationEvent("determined", TimeSpan.FromSeconds(75)));

            // 75 seconds is expected to be reported as 75 in total, not as the seconds part 15 of
            // one minute fifteen.
            Assert.Equal("75", Assert.Single(_handler.WaitFor(1)).Form["el"]);
        }

        [Fact]
        public void UnmappedEventReturnsFalse()
        {
            // An event with no mapping makes Send return false and post nothing.
            Assert.False(_sender.Send(new ShowPackOfferEvent("Gold")));
            Assert.Empty(_handler.Requests);
        }
    }
}
