/*
 * A priced offer: total, previous and own price, product, pack, offer type, currency, coupon and
 * any additional items.
 */
namespace Monetization.Payments
{
    public interface IOffer
    {
        decimal TotalPrice { get; }

        decimal PreviousPrice { get; }

        decimal Price { get; }

        Products Product { get; }

        PackType Pack { get; }

        OfferType Type { get; }

        Currency Currency { get; }

        string Coupon { get; }

        IAdditionalOfferItem[] AdditionalItems { get; }
    }
}
