using System;
using System.Windows.Input;
using Monetization.Payments;
using ProductUpdater.Services;

namespace ProductUpdater.ViewModels
{
    /// <summary>The super-sale offer shown once all subscriptions are cancelled: its price in the user's currency, Buy and Close.</summary>
    public class UnsubscribeOfferViewModel
    {
        public UnsubscribeOfferViewModel(IOfferCurrencyProvider offerCurrencyProvider)
        {
            Price = $"{offerCurrencyProvider.GetCurrency().ToCurrencySign()}{Kiosk.UnsubscribeOfferPrice}";
            BuyCommand = new RelayCommand(() => OfferAccepted?.Invoke());
            CloseCommand = new RelayCommand(() => CloseClicked?.Invoke());
        }

        public event Action OfferAccepted;

        public event Action CloseClicked;

        public string Price { get; }

        public ICommand BuyCommand { get; }

        public ICommand CloseCommand { get; }
    }
}
