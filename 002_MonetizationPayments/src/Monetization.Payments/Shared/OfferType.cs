/*
 * Offer kinds numbered implicitly from 0, so reordering them changes their numeric values.
 */
namespace Monetization.Payments
{
    public enum OfferType
    {
        OneYear,
        Unlimited,
        SubscriptionWeek,
        SubscriptionMonth,
        SubscriptionSixMonths,
        Trial,
    }
}
