/*
 * Checks notification scheduling in the product updater. The test class is the clock and a
 * peephole that drops its output, so the first test can move time by hand. NotifierProvider hands
 * out ready notifiers in turn, skipping ones that are not ready, once the delay plus the smoothing
 * span has passed since the last notification; a recent installer popup also holds it back.
 * NotificationDispatcher drives the provider on a WPF dispatcher thread with real time. The last
 * test checks that a failed update download raises its exception on the SynchronizationContext
 * that was current when Download was called.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using ProductUpdater;
using ProductUpdater.Services;
using ProductUpdater.Services.NotificationDispatchers;
using ProductUpdater.Tools;
using Xunit;

namespace Dravoto.Tests.ProductUpdater
{
    public class NotifierProviderTests : ICurrentTimeProvider, IPeephole
    {
        /// <summary>
        /// Fixed start time that the first test moves forward by hand.
        /// </summary>
        private DateTime _now = new DateTime(2026, 12, 10, 12, 0, 0);

        public DateTime GetCurrentDateTime() => _now;

        public void WriteLine(string value)
        {
        }

        private class Notifier : INotifier
        {
            public DateTime LastNotificationTime { get; set; }
            public DateTime LastNotificationPopupTimeProvidedByApplication { get; set; }
            public DateTime LastNotificationPopupTimeProvidedByInstaller { get; set; }
            public DateTime InstallationTimestamp { get; set; }
            public bool IsReady { get; set; } = true;
            public bool HasBeenDisplayed { get; set; }
            public bool NotificationWasShownAfterUpdateOrInstallation { get; set; }
            public bool ShouldSendStatistics { get; set; }
            public NotificationType NotificationType { get; set; }

            public BlockingCollection<DateTime> Shown { get; } = new BlockingCollection<DateTime>();

            public void Notify() => Shown.Add(DateTime.Now);
        }

        [Fact]
        public void ReadyNotifiersAreHandedOutInTurnOnceTheDelayHasPassed()
        {
            var converter = new Notifier();
            var downloader = new Notifier();
            var offer = new Notifier();
            // Eight hours of delay and thirty minutes of smoothing add up: at +8h nothing is
            // handed out, at +8h30m a notifier is.
            var provider = new NotifierProvider(new Settings(null), new List<INotifier> { converter, downloader, offer },
                TimeSpan.FromHours(8), this, TimeSpan.FromMinutes(30), this);

            // No notification has been recorded yet, so the first ready notifier comes at once.
            Assert.Same(converter, provider.GetNextNotifier());
            // GetNextNotifier does not record anything itself; the caller must report the time, as
            // the two back-to-back calls below show.
            provider.UpdateLastNotificationTime(_now);

            _now = _now.AddHours(8);
            Assert.Null(provider.GetNextNotifier());
            _now = _now.AddMinutes(30);
            // The downloader is next in turn but not ready, so it is skipped and the offer
            // notifier is returned. After that the turn wraps round to the converter.
            downloader.IsReady = false;
            Assert.Same(offer, provider.GetNextNotifier());
            Assert.Same(converter, provider.GetNextNotifier());

            // An installer popup an hour ago falls inside the waiting window, so nothing is handed
            // out.
            offer.LastNotificationPopupTimeProvidedByInstaller = _now.AddHours(-1);
            Assert.Null(provider.GetNextNotifier());

            _now = _now.AddDays(1);
            // A day later the window is long past, but all three notifiers are now not ready, so
            // the result is still null.
            converter.IsReady = offer.IsReady = false;
            Assert.Null(provider.GetNextNotifier());
        }

        [Fact]
        public void DispatcherShowsTheNextNotifierOnceTheDelayPlusTheSmoothingHasPassed()
        {
            var notifier = new Notifier();
            // Real clock, with a 1 s delay and 100 ms of smoothing, so two notifications should be
            // about 1.1 s apart.
            var provider = new NotifierProvider(new Settings(null), new List<INotifier> { notifier },
                TimeSpan.FromSeconds(1), new CurrentTimeProvider(), TimeSpan.FromMilliseconds(100), this);
            var dispatcher = new BlockingCollection<Dispatcher>();
            // The dispatcher thread publishes its Dispatcher so the test can shut it down later.
            // Dispatcher.Run then pumps the timers until that happens.
            new Thread(() =>
            {
                dispatcher.Add(Dispatcher.CurrentDispatcher);
                new NotificationDispatcher(Dispatcher.CurrentDispatcher, provider, TimeSpan.FromMilliseconds(100),
                    TimeSpan.FromSeconds(1), new Settings(null), this).Dispatch();
                Dispatcher.Run();
            }).Start();

            try
            {
                Assert.True(notifier.Shown.TryTake(out var first, 5000));
                Assert.True(notifier.Shown.TryTake(out var second, 5000));
                // Spacing is at least the 1 s delay plus 100 ms of smoothing, with 600 ms of slack
                // on top.
                Assert.InRange(second - first, TimeSpan.FromMilliseconds(1100), TimeSpan.FromMilliseconds(1700));
            }
            finally
            {
                // Take waits until the thread has published its dispatcher. InvokeShutdown ends
                // Dispatcher.Run so the thread can exit.
                dispatcher.Take().InvokeShutdown();
            }
        }

        /// <summary>
        /// Runs each posted callback on the thread pool and keeps the first exception a callback
        /// throws.
        /// </summary>
        private class RaisingContext : SynchronizationContext
        {
            public readonly TaskCompletionSource<Exception> Raised = new TaskCompletionSource<Exception>();

            public override void Post(SendOrPostCallback callback, object state) =>
                Task.Run(() => { try { callback(state); } catch (Exception e) { Raised.TrySetResult(e); } });
        }

        [Fact]
        public void AFailedUpdateDownloadIsRaisedOnTheCallersContext()
        {
            var context = new RaisingContext();
            var previous = SynchronizationContext.Current;
            // Download picks up the context current when it is called. The old context is put back
            // in finally so later tests are not affected.
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                // Nothing is expected to listen on local port 1, so the download fails.
                new UpdateDownloader().Download(new Uri("http://localhost:1/ConverterSetup.exe"), "ConverterSetup.exe", "tray");
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            // Waits up to ten seconds for the failure to be raised through the context.
            Assert.True(context.Raised.Task.Wait(TimeSpan.FromSeconds(10)));
        }
    }
}
