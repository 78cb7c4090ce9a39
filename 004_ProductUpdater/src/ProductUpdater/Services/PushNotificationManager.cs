/*
 * Turns raw push messages into on-screen notices. Each message is parsed as a JSON Notification,
 * announced through NotificationReceived, then shown in a PushNotificationView built on the
 * application's UI dispatcher. The window's two buttons each report one analytics event and close
 * it; opening also launches the link when it is an absolute URI.
 */
using System;
using System.Windows;
using Analytics;
using Analytics.Events.ProductUpdater;
using Common.Tools.Web;
using Newtonsoft.Json;
using ProductUpdater.Tools;
using PushNotificationsClient;

namespace ProductUpdater.Services
{
    /// <summary>Shows each notification the subscription receives in a small window, reporting its show, click and close.</summary>
    public class PushNotificationManager : IPushNotificationManager
    {
        private readonly PushNotificationSubscription _subscription;
        private readonly IAnalytics _analytics;
        private readonly IPeephole _peephole;

        public PushNotificationManager(PushNotificationSubscription subscription, IAnalytics analytics, IPeephole peephole)
        {
            _subscription = subscription;
            _analytics = analytics;
            _peephole = peephole;
        }

        public event Action<Notification> NotificationReceived;

        public void Subscribe()
        {
            // The handler is attached before Start, so no message that arrives right after
            // starting is missed.
            _subscription.MessageReceived += OnMessageReceived;
            _subscription.Start();
        }

        private void OnMessageReceived(string message)
        {
            Notification notification;
            try
            {
                notification = JsonConvert.DeserializeObject<Notification>(message);
            }
            catch (JsonException e)
            {
                _peephole.WriteLine($"Unreadable push notification: {e.Message}");
                return;
            }

            // A message holding only the JSON literal null deserializes to null and is dropped
            // here.
            if (notification == null)
                return;

            _peephole.WriteLine($"Push notification {notification.Id} received");
            NotificationReceived?.Invoke(notification);
            // The window must be created on the UI thread; Invoke blocks the receiving thread
            // until Show returns.
            Application.Current.Dispatcher.Invoke(() => Show(notification));
        }

        private void Show(Notification notification)
        {
            var view = new PushNotificationView { DataContext = notification };
            view.Opened += () =>
            {
                Send(new PushNotificationClick(notification.Id, notification.Variant));
                // A missing or relative link is skipped, but the click is still reported and the
                // window still closes.
                if (Uri.TryCreate(notification.Link, UriKind.Absolute, out var link))
                    new UrlOpener().OpenUrl(link);
                view.Close();
            };
            view.Dismissed += () =>
            {
                Send(new PushNotificationClose(notification.Id, notification.Variant));
                view.Close();
            };

            view.Show();
            Send(new PushNotificationShow(notification.Id, notification.Variant));
        }

        /// <summary>
        /// Analytics failures are logged and swallowed, so a failing send never interrupts showing
        /// or closing a window.
        /// </summary>
        private void Send(IEvent @event)
        {
            try
            {
                _analytics.HandleEvent(@event);
            }
            catch (Exception e)
            {
                _peephole.WriteLine(e.Message);
            }
        }
    }
}
