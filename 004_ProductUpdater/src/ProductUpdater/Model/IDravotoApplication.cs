/*
 * Describes an application for update and notification logic: install and update state, type,
 * version, culture, icon, popup timestamps and installation time. LastNotificationPopupTime is the
 * only settable property; the popup times provided by the installer and by the application are
 * read-only. DownloadUpdate starts a download for a given update type string.
 */
using System;
using System.Globalization;
using System.Windows.Media.Imaging;
using FmUpdater;

namespace ProductUpdater.Model
{
    public interface IDravotoApplication
    {
        bool IsInstalled { get; }
        bool IsNewVersionAvailable { get; }

        AppType AppType { get; }
        Version CurrentVersion { get; }

        CultureInfo CultureInfo { get; }
        BitmapImage Icon { get; }

        DateTime LastNotificationPopupTime { get; set; }
        DateTime LastNotificationPopupTimeProvidedByInstaller { get; }
        DateTime LastNotificationPopupTimeProvidedByApplication { get; }

        DateTime InstallationTimestamp { get; }

        void DownloadUpdate(string updateType);
    }
}
