/*
 * Classifies OfferType values and turns them into analytics labels. IsSubscription reads a feature
 * toggle on each call, so its answer for Trial can change at run time. Both label methods cover
 * the same five values and throw for any other, including Trial.
 */
using System;

namespace Monetization.Payments
{
    public static class OfferTypeExtensions
    {
        /// <summary>
        /// Returns true for OneYear as well as Unlimited.
        /// </summary>
        public static bool IsUnlimited(this OfferType offerType)
        {
            return offerType == OfferType.Unlimited || offerType == OfferType.OneYear;
        }

        public static bool IsSubscription(this OfferType offerType)
        {
            // With the toggle on, Trial also counts as a subscription; with it off, only the week,
            // month and six-month types do.
            if (Toggling.IncompleteFeatures.IsEnabled<Toggling.LifetimePaymentAfterWeekIncompleteFeature>())
            {
                return offerType == OfferType.SubscriptionWeek || offerType == OfferType.SubscriptionMonth ||
                       offerType == OfferType.SubscriptionSixMonths || offerType == OfferType.Trial;
            }

            return offerType == OfferType.SubscriptionWeek || offerType == OfferType.SubscriptionMonth ||
                offerType == OfferType.SubscriptionSixMonths;
        }

        /// <summary>
        /// Labels are PascalCase, and the six-month label is singular: SubscriptionSixMonths gives
        /// SubscriptionSixMonth.
        /// </summary>
        public static string ToUserBehaviorAnalyticsString(this OfferType offerType)
        {
            switch (offerType)
            {
                case OfferType.OneYear:
                    return "OneYear";
                case OfferType.Unlimited:
                    return "Unlimited";
                case OfferType.SubscriptionMonth:
                    return "SubscriptionMonth";
                case OfferType.SubscriptionSixMonths:
                    return "SubscriptionSixMonth";
                case OfferType.SubscriptionWeek:
                    return "SubscriptionWeek";
                default:
                    throw new ArgumentOutOfRangeException(nameof(offerType), offerType, null);
            }
        }

        /// <summary>
        /// Labels are snake_case, and SubscriptionMonth maps to one_month.
        /// </summary>
        public static string ToAnalyticsString(this OfferType offerType)
        {
            switch (offerType)
            {
                case OfferType.OneYear:
                    return "one_year";
                case OfferType.Unlimited:
                    return "unlimited";
                case OfferType.SubscriptionMonth:
                    return "one_month";
                case OfferType.SubscriptionSixMonths:
                    return "six_months";
                case OfferType.SubscriptionWeek:
                    return "one_week";
                default:
                    throw new ArgumentOutOfRangeException(nameof(offerType), offerType, null);
            }
        }
    }
}
