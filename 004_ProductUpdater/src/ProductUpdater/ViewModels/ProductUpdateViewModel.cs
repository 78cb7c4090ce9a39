/*
 * Presents one installed product's update notice, both as a notifier for the dispatcher and as the
 * binding source of its tray view. It is ready whenever the application reports a new version.
 * Notify stamps the application's popup time, marks the notice displayed and raises IsShown; the
 * Update and Close commands report their action and hide it again. Each step sends a custom
 * analytics event unless ShouldSendStatistics is off, and analytics failures are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Analytics;
using Analytics.Events.ProductUpdater;
using FmUpdater;
using ProductUpdater.Model;
using ProductUpdater.Services;

namespace ProductUpdater.ViewModels
{
    /// <summary>The update notification of one installed product: shown when a new version is available, Update downloads it.</summary>
    public class ProductUpdateViewModel : INotifier, INotifyPropertyChanged
    {
        private readonly DravotoApplication _application;
        private readonly IAnalytics _analytics;
        private bool _isShown;

        public ProductUpdateViewModel(DravotoApplication application, IAnalytics analytics, Settings settings)
        {
            _application = application;
            _analytics = analytics;
            UpdateCommand = new RelayCommand(Update);
            CloseCommand = new RelayCommand(Close);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the enum's own name for display, while analytics uses GetString.
        /// </summary>
        public string Product => $"Dravoto Video {_application.AppType}";

        public string Message => $"A new version of {Product} is available.";

        public BitmapImage Icon => _application.Icon;

        public ICommand UpdateCommand { get; }

        public ICommand CloseCommand { get; }

        public bool IsShown
        {
            get => _isShown;
            private set
            {
                _isShown = value;
                // Notifies bindings on every set, even when the value is unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShown)));
            }
        }

        public DateTime LastNotificationTime => _application.LastNotificationPopupTime;

        public DateTime LastNotificationPopupTimeProvidedByApplication => _application.LastNotificationPopupTimeProvidedByApplication;

        public DateTime LastNotificationPopupTimeProvidedByInstaller => _application.LastNotificationPopupTimeProvidedByInstaller;

        public DateTime InstallationTimestamp => _application.InstallationTimestamp;

        public bool IsReady => _application.IsNewVersionAvailable;

        public bool HasBeenDisplayed { get; private set; }

        /// <summary>
        /// The comparison is strict: a popup stamped at the same instant as the installation does
        /// not count.
        /// </summary>
        public bool NotificationWasShownAfterUpdateOrInstallation => LastNotificationTime > InstallationTimestamp;

        public bool ShouldSendStatistics { get; set; } = true;

        public NotificationType NotificationType => NotificationType.Update;

        public void Notify()
        {
            // NotifierProvider reads this time back through LastNotificationTime, so stamping it
            // here holds off the next notification.
            _application.LastNotificationPopupTime = DateTime.Now;
            HasBeenDisplayed = true;
            IsShown = true;
            SendStatistics("show_update");
        }

        private void Update()
        {
            SendStatistics("click_update");
            // Passes "tray" as the download source; the notice hides only after DownloadUpdate
            // returns.
            _application.DownloadUpdate("tray");
            IsShown = false;
        }

        private void Close()
        {
            SendStatistics("close_update");
            IsShown = false;
        }

        private void SendStatistics(string action)
        {
            if (!ShouldSendStatistics)
                return;

            try
            {
                _analytics.HandleEvent(new CustomProductUpdaterEvent(_application.AppType.GetString(), action));
            }
            catch (Exception)
            {
            }
        }
    }
}
