using System;
using System.Windows.Threading;
using ProductUpdater.Tools;

namespace ProductUpdater.Services.NotificationDispatchers
{
    /// <summary>
    /// On the UI thread, after the first delay, shows the next notifier the provider hands out; then waits the delay
    /// and asks again every sixtieth of it until the provider's own wait (the delay plus a smoothing) has passed.
    /// </summary>
    public class NotificationDispatcher
    {
        private const int ChecksPerDelay = 60;

        private readonly Dispatcher _dispatcher;
        private readonly INotifierProvider _notifierProvider;
        private readonly TimeSpan _firstDelay;
        private readonly TimeSpan _delayBetweenNotifications;
        private readonly IPeephole _peephole;
        private DispatcherTimer _timer;

        public NotificationDispatcher(Dispatcher dispatcher, INotifierProvider notifierProvider, TimeSpan firstDelay,
            TimeSpan delayBetweenNotifications, Settings settings, IPeephole peephole)
        {
            _dispatcher = dispatcher;
            _notifierProvider = notifierProvider;
            _firstDelay = firstDelay;
            _delayBetweenNotifications = delayBetweenNotifications;
            _peephole = peephole;
        }

        public void Dispatch()
        {
            _timer = new DispatcherTimer(DispatcherPriority.Normal, _dispatcher) { Interval = _firstDelay };
            _timer.Tick += (sender, args) =>
            {
                _timer.Interval = TimeSpan.FromTicks(_delayBetweenNotifications.Ticks / ChecksPerDelay);

                var notifier = _notifierProvider.GetNextNotifier();
                if (notifier == null)
                    return;

                _peephole.WriteLine($"Notify: {notifier.GetType().Name}");
                notifier.Notify();
                _notifierProvider.UpdateLastNotificationTime(DateTime.Now);
                _timer.Interval = _delayBetweenNotifications;
            };
            _timer.Start();
        }
    }
}
