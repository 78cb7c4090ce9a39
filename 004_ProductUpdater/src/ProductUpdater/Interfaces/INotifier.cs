/*
 * Contract for one notification source: its readiness, whether and when it was shown, installation
 * and popup timestamps, a settable statistics flag, its NotificationType, and Notify to show it.
 * INotifierProvider hands out instances of it.
 */
using System;

namespace ProductUpdater.Services
{
    public interface INotifier
    {
        DateTime LastNotificationTime { get; }
        DateTime LastNotificationPopupTimeProvidedByApplication { get; }
        DateTime LastNotificationPopupTimeProvidedByInstaller { get; }
        DateTime InstallationTimestamp { get; }

        bool IsReady { get; }
        bool HasBeenDisplayed { get; }
        bool NotificationWasShownAfterUpdateOrInstallation { get; }
        bool ShouldSendStatistics { get; set; }

        void Notify();

        NotificationType NotificationType { get; }
    }
}
