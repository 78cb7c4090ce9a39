/*
 * Decides which notifier, if any, may be shown now. GetNextNotifier takes the latest of every
 * notifier's three recorded times and the time last given to UpdateLastNotificationTime. It
 * returns null until the delay plus the smoothing increment has passed since then. Otherwise it
 * hands out the first ready notifier in round-robin order, starting from a saved cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProductUpdater.Tools;

namespace ProductUpdater.Services.NotificationDispatchers
{
    /// <summary>
    /// Hands out the ready notifiers in turn, once the delay between notifications plus this user's smoothing
    /// increment has passed since the last notification any of them showed.
    /// </summary>
    public class NotifierProvider : INotifierProvider
    {
        private readonly List<INotifier> _notifiers;
        private readonly TimeSpan _delayBetweenNotifications;
        private readonly ICurrentTimeProvider _currentTimeProvider;
        private readonly TimeSpan _smoothingIncrement;
        private readonly IPeephole _peephole;
        /// <summary>
        /// MinValue stands for nothing shown yet, so it never wins the maximum against a real time.
        /// </summary>
        private DateTime _lastNotificationTime = DateTime.MinValue;
        /// <summary>
        /// Index where the next round-robin scan starts; after each hand-out it stays in
        /// 0..Count-1.
        /// </summary>
        private int _next;

        public NotifierProvider(Settings settings, List<INotifier> notifiers, TimeSpan delayBetweenNotifications,
            ICurrentTimeProvider currentTimeProvider, TimeSpan smoothingIncrement, IPeephole peephole)
        {
            _notifiers = notifiers;
            _delayBetweenNotifications = delayBetweenNotifications;
            _currentTimeProvider = currentTimeProvider;
            _smoothingIncrement = smoothingIncrement;
            _peephole = peephole;
        }

        public INotifier GetNextNotifier()
        {
            var lastNotificationTime = _notifiers.Select(LastShown).Concat(new[] { _lastNotificationTime }).Max();
            // Example: delay 4h, smoothing 30min, last shown 10:00. At 14:20 this returns null;
            // from 14:30 on a notifier may be handed out.
            if (_currentTimeProvider.GetCurrentDateTime() - lastNotificationTime < _delayBetweenNotifications + _smoothingIncrement)
            {
                _peephole.WriteLine($"Last notification at {lastNotificationTime}: too early for the next one");
                return null;
            }

            // With no notifiers the loop never runs, so the modulo never divides by zero and null
            // is returned.
            for (var i = 0; i < _notifiers.Count; i++)
            {
                // With 3 notifiers and _next 2, the scan checks indices 2, 0, 1. If index 0 is
                // ready, _next becomes (2+1+1)%3 = 1.
                var notifier = _notifiers[(_next + i) % _notifiers.Count];
                if (notifier.IsReady)
                {
                    _next = (_next + i + 1) % _notifiers.Count;
                    return notifier;
                }
            }

            _peephole.WriteLine("No notifier is ready");
            return null;
        }

        public void UpdateLastNotificationTime(DateTime lastNotificationTime)
        {
            _lastNotificationTime = lastNotificationTime;
        }

        private static DateTime LastShown(INotifier notifier) => new[]
        {
            notifier.LastNotificationTime,
            notifier.LastNotificationPopupTimeProvidedByApplication,
            notifier.LastNotificationPopupTimeProvidedByInstaller
        }.Max();
    }
}
