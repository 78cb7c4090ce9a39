/*
 * Describes one product from values kept under its key in the current user's registry, and starts
 * downloading its online installer. Every property reads the registry afresh through
 * IRegistryHelper on each access, so nothing is cached. Only LastNotificationPopupTime is written
 * back. Update checks are delegated to IUpdateChecker.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media.Imaging;
using FmUpdater;
using Microsoft.Win32;
using ProductUpdater.Services;

namespace ProductUpdater.Model
{
    /// <summary>One Dravoto product as its installer and the product itself describe it under HKCU\Software\Dravoto\&lt;product&gt;.</summary>
    public class DravotoApplication : IDravotoApplication
    {
        private readonly IRegistryHelper _registryHelper;
        private readonly IUpdateChecker _updateChecker;
        private readonly IOnlineInstallerUrlProvider _onlineInstallerUrlProvider;
        private readonly IUpdateDownloader _updateDownloader;

        public DravotoApplication(AppType appType, IRegistryHelper registryHelper, IUpdateChecker updateChecker,
            IOnlineInstallerUrlProvider onlineInstallerUrlProvider, IUpdateDownloader updateDownloader)
        {
            AppType = appType;
            _registryHelper = registryHelper;
            _updateChecker = updateChecker;
            _onlineInstallerUrlProvider = onlineInstallerUrlProvider;
            _updateDownloader = updateDownloader;
        }

        /// <summary>
        /// Built from AppType.GetString on each use, so all values of one product sit under the
        /// same subkey of Software.
        /// </summary>
        private string RegistryPath => @"Software\Dravoto\" + AppType.GetString();

        public AppType AppType { get; }

        public bool IsInstalled => CurrentVersion != null;

        /// <summary>
        /// The &amp;&amp; skips the checker entirely for a product that is not installed.
        /// </summary>
        public bool IsNewVersionAvailable => IsInstalled && _updateChecker.IsNewVersionAvailable(this);

        /// <summary>
        /// Version.TryParse needs at least major.minor, so "2" or a missing value gives null, which
        /// makes IsInstalled false.
        /// </summary>
        public Version CurrentVersion =>
            Version.TryParse(_registryHelper.ReadString(Registry.CurrentUser, RegistryPath, "Version"), out var version) ? version : null;

        public CultureInfo CultureInfo
        {
            get
            {
                var culture = _registryHelper.ReadString(Registry.CurrentUser, RegistryPath, "Culture");
                // A missing or empty Culture value falls back to the current UI culture; a name
                // the system does not know makes the CultureInfo constructor throw.
                return string.IsNullOrEmpty(culture) ? CultureInfo.CurrentUICulture : new CultureInfo(culture);
            }
        }

        public BitmapImage Icon
        {
            get
            {
                var path = _registryHelper.ReadString(Registry.CurrentUser, RegistryPath, "IconPath");
                // File.Exists is false for a null path, so a missing IconPath gives null rather
                // than an exception.
                return File.Exists(path) ? new BitmapImage(new Uri(path)) : null;
            }
        }

        public DateTime LastNotificationPopupTime
        {
            get => ReadDateTime(nameof(LastNotificationPopupTime));
            // Written with the invariant culture, the same one ReadDateTime below parses with, so
            // the value round-trips.
            set => _registryHelper.WriteDateTime(value, RegistryPath, nameof(LastNotificationPopupTime), CultureInfo.InvariantCulture);
        }

        public DateTime LastNotificationPopupTimeProvidedByInstaller => ReadDateTime(nameof(LastNotificationPopupTimeProvidedByInstaller));

        public DateTime LastNotificationPopupTimeProvidedByApplication => ReadDateTime(nameof(LastNotificationPopupTimeProvidedByApplication));

        public DateTime InstallationTimestamp => ReadDateTime(nameof(InstallationTimestamp));

        public void DownloadUpdate(string updateType)
        {
            // The installer is saved under the product's key name plus Setup.exe; updateType is
            // passed through unchanged.
            _updateDownloader.Download(_onlineInstallerUrlProvider.GetOnlineInstallerUrl(), AppType.GetString() + "Setup.exe", updateType);
        }

        private DateTime ReadDateTime(string valueName)
        {
            // Only the value is kept; with RegistryHelper, a missing or unparseable entry comes
            // back as DateTime.MinValue.
            return _registryHelper.ReadDateTime(Registry.CurrentUser, RegistryPath, valueName, CultureInfo.InvariantCulture).Item2;
        }
    }
}
