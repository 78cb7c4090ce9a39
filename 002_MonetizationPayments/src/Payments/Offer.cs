/*
 * Holds an offer's base price, product, pack, type and currency, fixed at construction, with an
 * optional coupon and previous price. Extra items add their prices to TotalPrice.
 */
using System;
using System.Linq;

namespace Monetization.Payments
{
    public class Offer : IOffer
    {
        public Offer(decimal price, Products product, PackType pack, OfferType type, Currency currency = Monetization.Payments.Currency.Usd, string coupon = null,
            decimal previousPrice = 0, IAdditionalOfferItem[] additionalItems = null)
        {
            Price = price;
            PreviousPrice = previousPrice;
            Product = product;
            Pack = pack;
            Type = type;
            Currency = currency;
            Coupon = coupon;
            // A null items array becomes an empty one so TotalPrice can sum without a null check;
            // with price 10 and items priced 2 and 3 it returns 15.
            AdditionalItems = additionalItems ?? new IAdditionalOfferItem[0];
        }

        /// <summary>
        /// Recomputed on every read; PreviousPrice plays no part in it.
        /// </summary>
        public decimal TotalPrice => Price + AdditionalItems.Sum(i => i.Price);
        public decimal PreviousPrice { get; }
        public decimal Price { get; }
        public Products Product { get; }
        public PackType Pack { get; }
        public OfferType Type { get; }
        public Currency Currency { get; }
        public string Coupon { get; }
        public IAdditionalOfferItem[] AdditionalItems { get; }
    }
}
