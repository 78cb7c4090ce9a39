/*
 * Supplies four pack prices by asking an IPriceExtractor for fixed keys, with defaults given at
 * construction as fallbacks. Nothing is cached, so each getter goes to the extractor and sees its
 * current data. The type of the default picks the decimal or int overload of GetValue, so the
 * discount comes back as an int.
 */
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class PackTwoPricesProvider : IPackTwoPricesProviderWithDiscount
    {
        private readonly decimal _defaultOneYearPrice;
        private readonly decimal _defaultUnlimitedPrice;
        private readonly decimal _defaultDiscountPrice;
        private readonly int _defaultDiscount;
        private readonly IPriceExtractor _priceExtractor;

        private const string UnlimitedPriceKey = "Unlimited";
        private const string OneYearPriceKey = "OneYear";
        /// <summary>
        /// These key strings must match the property names inside a pack object of the prices JSON
        /// exactly, because JObject lookup by name is case-sensitive.
        /// </summary>
        private const string Discount = "Discount";
        private const string DiscountPrice = "DiscountPrice";

        public PackTwoPricesProvider(IPriceExtractor priceExtractor, decimal defaultOneYearPrice, decimal defaultUnlimitedPrice, decimal defaultDiscountPrice, int defaultDiscount)
        {
            _defaultOneYearPrice = defaultOneYearPrice;
            _defaultUnlimitedPrice = defaultUnlimitedPrice;
            _defaultDiscountPrice = defaultDiscountPrice;
            _defaultDiscount = defaultDiscount;
            _priceExtractor = priceExtractor;
        }

        public decimal GetUnlimitedPrice()
        {
            return _priceExtractor.GetValue(UnlimitedPriceKey, _defaultUnlimitedPrice);
        }

        public decimal GetOneYearPrice()
        {
            return _priceExtractor.GetValue(OneYearPriceKey, _defaultOneYearPrice);
        }

        public decimal GetDiscountPrice()
        {
            return _priceExtractor.GetValue(DiscountPrice, _defaultDiscountPrice);
        }

        public int GetDiscount()
        {
            return _priceExtractor.GetValue(Discount, _defaultDiscount);
        }
    }
}
