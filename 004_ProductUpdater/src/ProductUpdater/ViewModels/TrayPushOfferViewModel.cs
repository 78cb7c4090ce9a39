/*
 * Presents the Mega Pack offer as a one-time notifier and as the binding source of its tray view.
 * Notify marks the offer displayed, records the time, shows it and schedules an automatic hide
 * after the shown time. Buy, the close cross and the timer all end in Hide.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using ProductUpdater.Model;
using ProductUpdater.Services;

namespace ProductUpdater.ViewModels
{
    /// <summary>The Mega Pack offer in the tray: shown once, for its shown time; Buy opens the payment page, the cross closes it.</summary>
    public class TrayPushOfferViewModel : INotifier, INotifyPropertyChanged
    {
        private readonly TrayMegaPackOfferModel _model;
        private readonly TimeSpan _shownTime;
        private bool _isShown;

        public TrayPushOfferViewModel(TrayMegaPackOfferModel model, TimeSpan shownTime)
        {
            _model = model;
            _shownTime = shownTime;
            BuyCommand = new RelayCommand(Buy);
            CloseCommand = new RelayCommand(CloseByCross);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Always shows a dollar sign, whatever the currency.
        /// </summary>
        public string Price => $"${_model.Price}";

        public ICommand BuyCommand { get; }

        public ICommand CloseCommand { get; }

        public bool IsShown
        {
            get => _isShown;
            private set
            {
                _isShown = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShown)));
            }
        }

        public DateTime LastNotificationTime { get; private set; }

        /// <summary>
        /// MinValue keeps these two times from ever winning the provider's maximum.
        /// </summary>
        public DateTime LastNotificationPopupTimeProvidedByApplication => DateTime.MinValue;

        public DateTime LastNotificationPopupTimeProvidedByInstaller => DateTime.MinValue;

        public DateTime InstallationTimestamp => _model.FvcInstallationTimeStamp;

        /// <summary>
        /// Once Notify sets AlreadyDisplayed this turns false, so the offer is handed out once
        /// while the model keeps that flag.
        /// </summary>
        public bool IsReady => _model.IsReady && !_model.AlreadyDisplayed;

        public bool HasBeenDisplayed => _model.AlreadyDisplayed;

        public bool NotificationWasShownAfterUpdateOrInstallation => HasBeenDisplayed;

        public bool ShouldSendStatistics { get; set; } = true;

        public NotificationType NotificationType => NotificationType.Offer;

        public void Notify()
        {
            _model.AlreadyDisplayed = true;
            LastNotificationTime = DateTime.Now;
            IsShown = true;
            _model.NotificationShown();

            // The hide continuation runs on the synchronization context current at the call.
            // Notify must therefore run on the UI thread; FromCurrentSynchronizationContext throws
            // when there is none.
            Task.Delay(_shownTime).ContinueWith(_ => Hide(), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void Buy()
        {
            _model.Accept();
            Hide();
        }

        private void CloseByCross()
        {
            _model.NotificationHidedByCross();
            Hide();
        }

        private void Hide()
        {
            // After Buy or the cross, the later timeout finds IsShown false and does nothing, so
            // NotificationHided fires once per showing.
            if (!IsShown)
                return;

            IsShown = false;
            _model.NotificationHided();
        }
    }
}
