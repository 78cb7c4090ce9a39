/*
 * Subscription offer with get-only properties that validates its offer type and derives totals and
 * a per-month price. The constructor accepts week, month and six-month subscriptions, plus Trial
 * only while the LifetimePaymentAfterWeek incomplete feature is enabled, and throws
 * ArgumentException for anything else. TotalPrice adds the prices of the additional items to
 * Price. PerMonthPrice divides Price by the subscription length in months.
 */
using System;
using System.Linq;
using Toggling;

namespace Monetization.Payments
{
    public class SubscriptionOffer : IOffer
    {
        public SubscriptionOffer(decimal price, 
			Products product, 
			PackType pack, 
			OfferType type, 
			Currency currency = Currency.Usd, 
			string coupon = null, 
			decimal previousPrice = 0, 
			decimal renewalPrice = 0, 
			IAdditionalOfferItem[] additionalItems = null)
        {
            if (IncompleteFeatures.IsEnabled<LifetimePaymentAfterWeekIncompleteFeature>())
            {
                if (type != OfferType.SubscriptionWeek && 
                    type != OfferType.SubscriptionMonth && 
                    type != OfferType.SubscriptionSixMonths &&
                    type != OfferType.Trial)
                {
                    throw new ArgumentException("Only subscription offer types are supported");
                }
            }
            else
            {
                if (type != OfferType.SubscriptionWeek &&
                    type != OfferType.SubscriptionMonth &&
                    type != OfferType.SubscriptionSixMonths)
                {
                    throw new ArgumentException("Only subscription offer types are supported");
                }
            }

            Price = price;
            PreviousPrice = previousPrice;
            Product = product;
            Pack = pack;
            Type = type;
            Currency = currency;
            Coupon = coupon;
            RenewalPrice = renewalPrice;
            // A null item list becomes an empty array, so TotalPrice then equals Price.
            AdditionalItems = additionalItems ?? new IAdditionalOfferItem[0];
        }

        public decimal TotalPrice
        {
            get { return Price + AdditionalItems.Sum(i => i.Price); }
        }

        /// <summary>
        /// RenewalPrice and PreviousPrice are stored as given and default to 0 when omitted;
        /// nothing here derives them from Price.
        /// </summary>
        public decimal RenewalPrice { get; }

        public decimal PreviousPrice { get; }

        public decimal Price { get; }

        public decimal PerMonthPrice
        {
            // A weekly offer counts as 12/52 of a month, so a price of 3 gives about 13 per month,
            // and a six-month price of 60 gives 10.
            get { return Price / GetSubscriptionDurationInMonths(); }
        }

        public Products Product { get; }

        public PackType Pack { get; }

        public OfferType Type { get; }

        public Currency Currency { get; }

        public string Coupon { get; }

        public IAdditionalOfferItem[] AdditionalItems { get; }

        private decimal GetSubscriptionDurationInMonths()
        {
            // The flag is read again on each call, so a Trial offer counts as one month only while
            // it is on; if it has been turned off since construction, this throws
            // ArgumentException.
            if (IncompleteFeatures.IsEnabled<LifetimePaymentAfterWeekIncompleteFeature>())
            {
                switch (Type)
                {
                    case OfferType.Trial:
                        return 1;
                    case OfferType.SubscriptionWeek:
                        return 12m / 52;
                    case OfferType.SubscriptionMonth:
                        return 1;
                    case OfferType.SubscriptionSixMonths:
                        return 6;
                    default:
                        throw new ArgumentException("Unsupported offer type");
                }
            }
            else
            {
                switch (Type)
                {
                    case OfferType.SubscriptionWeek:
                        return 12m / 52;
                    case OfferType.SubscriptionMonth:
                        return 1;
                    case OfferType.SubscriptionSixMonths:
                        return 6;
                    default:
                        throw new ArgumentException("Unsupported offer type");
                }
            }
        }
    }
}
