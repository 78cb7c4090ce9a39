/*
 * Holds the product, offer type and price of an extra item attached to an offer, fixed at
 * construction; Offer adds these prices into TotalPrice.
 */
namespace Monetization.Payments
{
    public class AdditionalOfferItem : IAdditionalOfferItem
    {
        public AdditionalOfferItem(Products product, OfferType type, decimal price)
        {
            Product = product;
            Type = type;
            Price = price;
        }

        public Products Product { get; }
        public OfferType Type { get; }
        public decimal Price { get; }
    }
}
