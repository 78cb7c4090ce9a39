using System;
using Common.Tools;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;

namespace ProductUpdater
{
    /// <summary>The Mega Pack's prices for the user's country, read from the remote prices once, when first asked.</summary>
    public class MegaPackTwoPricesProvider : IPackTwoPricesProvider
    {
        private const decimal DefaultOneYearPrice = 49m;
        private const decimal DefaultUnlimitedPrice = 99m;
        private readonly Lazy<PackTwoPricesProvider> _prices;

        /// <param name="country">The user's country; by default the one GeoIpDataGetter gives.</param>
        public MegaPackTwoPricesProvider(IRemotePricesGetter remotePricesGetter, string country = null)
        {
            _prices = new Lazy<PackTwoPricesProvider>(() => new PackTwoPricesProvider(
                new LegacyPriceExtractor(remotePricesGetter.GetPrices(), country ?? GeoIpDataGetter.Instance.CurrentCountry, "Mega"),
                DefaultOneYearPrice, DefaultUnlimitedPrice, 0, 0));
        }

        public decimal GetOneYearPrice() => _prices.Value.GetOneYearPrice();

        public decimal GetUnlimitedPrice() => _prices.Value.GetUnlimitedPrice();
    }
}
