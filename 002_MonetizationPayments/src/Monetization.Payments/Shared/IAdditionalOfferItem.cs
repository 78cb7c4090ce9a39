/*
 * An extra product added to an offer, with its own offer type and price.
 */
using Common.Monetization;

namespace Monetization.Payments
{
    public interface IAdditionalOfferItem
    {
        Products Product { get; }

        OfferType Type { get; }

        decimal Price { get; }
    }
}
