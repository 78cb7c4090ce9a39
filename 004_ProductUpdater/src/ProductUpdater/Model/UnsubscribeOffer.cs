/*
 * Shows an offer popup to a user whose subscriptions are all canceled, and limits how often it
 * appears. Run picks one of three paths from the display counter. When the counter is 0, Run
 * starts the periodic subscription loader, and the handler wired in the constructor stops the
 * loader and dispatches ShowOffer once every loaded subscription is canceled. Below the maximum,
 * Run waits the configured delay and shows the offer again unless a key was activated since the
 * last display; at the maximum it does nothing. ShowOffer records each display and wires the
 * accept and close handlers. Analytics failures are swallowed, and diagnostics go to the peephole.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Analytics;
using Analytics.Events.ProductUpdater;
using Monetization.Payments;
using ProductUpdater.Services;
using ProductUpdater.Tools;
using ProductUpdater.ViewModels;

namespace ProductUpdater.Model
{
    public class UnsubscribeOffer
    {
        private readonly IUnsubscribeOfferViewFactory _unsubscribeOfferViewFactory;
        private readonly IPeriodicSubscriptionsStateLoader _periodicSubscriptionsStateLoader;
        private readonly IOfferCurrencyProvider _offerCurrencyProvider;
        private readonly IKiosk _kiosk;
        private readonly IAnalytics _analytics;
        private readonly IThreadDispatcher _threadDispatcher;
        private readonly ICounter _displayNumberCounter;
        private readonly int _maximumNumberOfDisplay;
        private readonly ILastDisplayTimeInfoProvider _lastDisplayTimeInfoProvider;
        private readonly ILastKeyActivationInfoProvider _lastKeyActivationInfoProvider;
        private readonly ISleeper _sleeper;
        private readonly TimeSpan _delayBeforeFirstDisplay;
        private readonly IPeephole _peephole;
        /// <summary>
        /// Category sent with every custom analytics event from this class; only the event name
        /// changes per action.
        /// </summary>
        private readonly string _productCategory = "SmallSuperSalePopup";

        public UnsubscribeOffer(
            IUnsubscribeOfferViewFactory unsubscribeOfferViewFactory,
            IPeriodicSubscriptionsStateLoader periodicSubscriptionsStateLoader,
            IOfferCurrencyProvider offerCurrencyProvider,
            IKiosk kiosk,
            IAnalytics analytics,
            IThreadDispatcher threadDispatcher,
            ICounter displayNumberCounter,
            int maximumNumberOfDisplay,
            ILastDisplayTimeInfoProvider lastDisplayTimeInfoProvider,
            ILastKeyActivationInfoProvider lastKeyActivationInfoProvider,
            ISleeper sleeper,
            TimeSpan delayBeforeFirstDisplay,
            IPeephole peephole)
        {
            _unsubscribeOfferViewFactory = unsubscribeOfferViewFactory;
            _periodicSubscriptionsStateLoader = periodicSubscriptionsStateLoader;
            _offerCurrencyProvider = offerCurrencyProvider;
            _kiosk = kiosk;
            _analytics = analytics;
            _threadDispatcher = threadDispatcher;
            _displayNumberCounter = displayNumberCounter;
            _maximumNumberOfDisplay = maximumNumberOfDisplay;
            _lastDisplayTimeInfoProvider = lastDisplayTimeInfoProvider;
            _lastKeyActivationInfoProvider = lastKeyActivationInfoProvider;
            _sleeper = sleeper;
            _delayBeforeFirstDisplay = delayBeforeFirstDisplay;
            _peephole = peephole;

            // The handler stays attached for the object's whole life; ShowOffer is handed to the
            // thread dispatcher rather than called on the thread that raised the event.
            _periodicSubscriptionsStateLoader.SubscriptionsStateLoaded += subscriptions =>
            {
                // Reuses the sequence if it is already an array, otherwise copies it once, so the
                // Length, Any and All checks don't enumerate it repeatedly.
                var subscriptionsAsArray = subscriptions as Subscription[] ?? subscriptions.ToArray();

                LogMessageToPeephole($"{subscriptionsAsArray.Length} subscriptions loaded");

                // This guard is needed because All on an empty array returns true; without it, a
                // user with no subscriptions would get the offer.
                if (subscriptionsAsArray.Any())
                {
                    if (subscriptionsAsArray.All(subs => subs.IsCanceledByUser))
                    {
                        LogMessageToPeephole("All the subscriptions have been canceled by user");
                        // The loader is stopped before the offer is dispatched, so periodic
                        // loading ends as soon as the all-canceled state is seen.
                        _periodicSubscriptionsStateLoader.Stop();
                        threadDispatcher.Invoke(ShowOffer);
                    }
                    else
                    {
                        LogMessageToPeephole("User still has active subscriptions");
                    }
                }
                else
                {
                    LogMessageToPeephole("User has no subscriptions");
                }
            };
        }

        public Task Run()
        {
            // Example with a maximum of 3: counter 0 starts the loader, counter 1 or 2 takes the
            // delayed reshow path, and counter 3 logs the maximum. With a maximum of 0 and a
            // counter of 0, neither of the first two branches matches, so Run logs the maximum.
            if (_displayNumberCounter.Value == 0 && _maximumNumberOfDisplay > 0)
            {
                LogMessageToPeephole("Start loading subscriptions");
                _periodicSubscriptionsStateLoader.Start();
            }
            else if (_displayNumberCounter.Value < _maximumNumberOfDisplay)
            {
                // If either timestamp is missing, the check returns false, so the reshow still
                // goes ahead.
                if (!HasUserActivatedAnyKeySinceLastDisplayTime())
                {
                    LogMessageToPeephole("Schedule next show");
                    // The returned task is the continuation, which runs whether the sleep
                    // completed, faulted or was canceled; this path reuses the first-display delay
                    // field.
                    return _sleeper.Sleep(_delayBeforeFirstDisplay).ContinueWith(t =>
                    {
                        _threadDispatcher.Invoke(ShowOffer);
                    });
                }

                LogMessageToPeephole("User has activated some key since last display time");
            }
            else
            {
                LogMessageToPeephole("Max display number achieved");
            }

            // Every other path returns an empty task, so callers can await Run uniformly; on the
            // first path the loader keeps working after this task has finished.
            return Task.Factory.StartNew(() =>
            {
            });
        }

        /// <summary>
        /// Example: last display at 10:00 and key activation at 10:05 gives true, so the reshow is
        /// skipped; activation at 09:55, or exactly at 10:00, gives false because the comparison is
        /// strict.
        /// </summary>
        private bool HasUserActivatedAnyKeySinceLastDisplayTime()
        {
            var lastDisplayTime = _lastDisplayTimeInfoProvider.GetLastDisplayTime();
            var lastKeyActivationTime = _lastKeyActivationInfoProvider.GetLastKeyActivationTime();

            if (!lastDisplayTime.HasValue || !lastKeyActivationTime.HasValue)
            {
                return false;
            }

            return lastKeyActivationTime > lastDisplayTime;
        }

        private void ShowOffer()
        {
            var viewModel = new UnsubscribeOfferViewModel(_offerCurrencyProvider);
            var view = _unsubscribeOfferViewFactory.CreateOfferView();
            view.DataContext = viewModel;
            // A new view model gets its handlers on each display; Accept only reports the click
            // and places the order, while closing the view is left to OnCloseClicked.
            viewModel.OfferAccepted += Accept;
            viewModel.CloseClicked += OnCloseClicked;

            SendStatisticsIfNeeded("show_supersale_popup");

            // Counter and last display time are updated before Show, so they are recorded even if
            // showing fails; the next call to Run reads both.
            _displayNumberCounter.Increase();
            _lastDisplayTimeInfoProvider.SetLastDisplayTime();

            view.Show();

            // Captures this display's view and view model, and detaches itself before closing the
            // view so a later CloseClicked on the same view model is not handled again.
            void OnCloseClicked()
            {
                SendStatisticsIfNeeded("close_supersale_popup");
                viewModel.CloseClicked -= OnCloseClicked;
                view.Close();
            }
        }

        private void Accept()
        {
            SendStatisticsIfNeeded("click_supersale_popup");
            // The order goes through the kiosk service; this class builds no payment itself.
            _kiosk.OrderUnsubscribeOffer();
        }

        /// <summary>
        /// Any exception from analytics is caught and ignored, so a failed event never stops the
        /// show, accept or close flow.
        /// </summary>
        private void SendStatisticsIfNeeded(string eventName)
        {
            try
            {
                _analytics.HandleEvent(new CustomProductUpdaterEvent(_productCategory, eventName));
            }
            catch (Exception)
            {
            }
        }

        private void LogMessageToPeephole(string message)
        {
            // The prefix marks this class's lines in the shared peephole output.
            _peephole.WriteLine($@"UnsubscribeOffer: {message}");
        }
    }
}
