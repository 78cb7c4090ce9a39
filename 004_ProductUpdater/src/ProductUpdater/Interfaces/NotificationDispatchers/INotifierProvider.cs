/*
 * Hands out the next notifier to show and records when the last notification happened.
 */
using System;

namespace ProductUpdater.Services.NotificationDispatchers
{
    public interface INotifierProvider
    {
        INotifier GetNextNotifier();
        void UpdateLastNotificationTime(DateTime lastNotificationTime);
    }
}
