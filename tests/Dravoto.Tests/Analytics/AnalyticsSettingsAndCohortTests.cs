/*
 * Checks three analytics helpers. The properties provider fetches JSON from one URI and falls back
 * to the given defaults object on an error status. The cohort provider names the Monday-to-Sunday
 * week, and the day, of a given time. The elapsed timer counts from construction and restarts on
 * StartNew.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using Analytics.AnalyticsProperties;
using Analytics.Amplitude.Tools;
using Analytics.UserBehaviour;
using Xunit;

namespace Dravoto.Tests.Analytics
{
    public class AnalyticsSettingsAndCohortTests
    {
        private static readonly Uri SettingsUri = new Uri("https://settings.example/analytics.json");

        [Fact]
        public void PropertiesComeFromTheServedJsonElseTheDefaults()
        {
            // The served JSON sets only UserBehaviour and Smurf, and the assertions expect those
            // values to override the defaults.
            var served = new RecordingHandler(_ => new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent("{\"UserBehaviour\":{\"AllowedSendToServer\":true,\"ChunkSize\":7},\"Smurf\":{\"AllowToSend\":true}}")
            });
            var defaults = new AnalyticsProperties();

            var properties = new AnalyticsPropertiesProvider(new HttpClient(served), SettingsUri).GetAnalyticsProperties(defaults);

            Assert.Equal(SettingsUri, Assert.Single(served.Requests).Message.RequestUri);
            Assert.True(properties.UserBehaviour.AllowedSendToServer);
            Assert.Equal(7, properties.UserBehaviour.ChunkSize);
            Assert.True(properties.Smurf.AllowToSend);

            var failing = new RecordingHandler(_ => new HttpResponseMessage(HttpStatusCode.InternalServerError));
            // On a 500 answer the very same defaults instance is expected back, not a copy.
            Assert.Same(defaults, new AnalyticsPropertiesProvider(new HttpClient(failing), SettingsUri).GetAnalyticsProperties(defaults));
        }

        [Fact]
        public void CohortWeekRunsFromMondayToSunday()
        {
            // A midweek afternoon, the Monday itself and late on the Sunday all map to the same
            // week range; the time of day is ignored.
            Assert.Equal("07.12.2026-13.12.2026", new CohortProvider(new DateTime(2026, 12, 9, 15, 0, 0)).GetCohortWeek());
            Assert.Equal("07.12.2026-13.12.2026", new CohortProvider(new DateTime(2026, 12, 7)).GetCohortWeek());
            Assert.Equal("07.12.2026-13.12.2026", new CohortProvider(new DateTime(2026, 12, 13, 23, 0, 0)).GetCohortWeek());
            Assert.Equal("09.12.2026", new CohortProvider(new DateTime(2026, 12, 9, 15, 0, 0)).GetCohortDay());
        }

        [Fact]
        public void ElapsedTimerRestartsFromZero()
        {
            var timer = new ElapsedTimer();
            Thread.Sleep(60);
            var before = timer.GetElapsedMillis();
            Assert.True(before >= 50);

            timer.StartNew();
            // StartNew restarts the count, so it reads below the at least 50 ms measured before.
            Assert.True(timer.GetElapsedMillis() < before);
        }
    }
}
