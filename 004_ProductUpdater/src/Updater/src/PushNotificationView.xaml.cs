/*
 * Code-behind of the push notification window. It places itself 10 units in from the bottom-right
 * corner of the work area and turns its two buttons' clicks into the Opened and Dismissed events.
 */
namespace ProductUpdater
{
    using System;
    using System.Windows;

    public partial class PushNotificationView
    {
        public PushNotificationView()
        {
            InitializeComponent();

            var workingArea = SystemParameters.WorkArea;
            Left = workingArea.Right - Width - 10;
            Top = workingArea.Bottom - Height - 10;
        }

        public event Action Opened;

        public event Action Dismissed;

        private void Open_OnClick(object sender, RoutedEventArgs e) => Opened?.Invoke();

        private void Close_OnClick(object sender, RoutedEventArgs e) => Dismissed?.Invoke();
    }
}
