/*
 * Supplies the exit offer's unlimited price from the price extractor under the key UnlimitedPrice,
 * with 19 as the fallback.
 */
using Common.Attributes;

namespace Monetization.Payments.PriceProvidersInterfaces
{
    [FVDAttribute]
    public class ExitOfferPriceProvider : IUnlimitedPriceProvider
    {
        #region Fields

        private readonly IPriceExtractor _priceExtractor;
        private static readonly decimal DefaultPrice = 19;
        private const string UnlimitedPriceKey = "UnlimitedPrice";

        #endregion

        #region Constructor

        public ExitOfferPriceProvider(IPriceExtractor priceExtractor)
        {
            _priceExtractor = priceExtractor;
        }

        /// <summary>
        /// Leaves the extractor null, so GetUnlimitedPrice returns 19.
        /// </summary>
        public ExitOfferPriceProvider()
        {
        }

        #endregion

        #region IUnlimitedPriceProvider Implementation

        public decimal GetUnlimitedPrice()
        {
            // The decimal overload is picked because DefaultPrice is decimal, and ?? covers the
            // null-extractor case.
            return _priceExtractor?.GetValue(UnlimitedPriceKey, DefaultPrice) ?? DefaultPrice;
        }
        #endregion
    }
}
