/*
 * Subscribe starts push delivery, and each received notification arrives through
 * NotificationReceived.
 */
using System;

namespace ProductUpdater.Services
{
    public interface IPushNotificationManager
    {
        void Subscribe();

        event Action<Notification> NotificationReceived;
    }
}
