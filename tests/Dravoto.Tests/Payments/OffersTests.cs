/*
 * Checks the offer model in three groups: totals that add extra items to the base price,
 * subscription offers that reject non-subscription types and spread their price over a month, and
 * the helpers that turn products, offer types, pack types and currencies into store IDs, analytics
 * strings and currency labels.
 */
using System;
using Monetization.Payments;
using Xunit;

namespace Dravoto.Tests.Payments
{
    public class OffersTests
    {
        [Fact]
        public void OfferTotalAddsItsAdditionalItems()
        {
            // The base price is 29.99 and the one extra item costs 10, so TotalPrice should be
            // 29.99 + 10 = 39.99.
            var offer = new Offer(29.99m, Products.MegaPackOneYear, PackType.Mega, OfferType.OneYear,
                additionalItems: new IAdditionalOfferItem[] { new AdditionalOfferItem(Products.SuperSalePack, OfferType.Unlimited, 10m) });

            Assert.Equal(39.99m, offer.TotalPrice);
        }

        [Fact]
        public void SubscriptionOfferTakesOnlySubscriptionsAndPricesThemPerMonth()
        {
            // Unlimited is not a subscription type, so the constructor refuses it with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new SubscriptionOffer(10m, Products.MegaPackUnlimited, PackType.Mega, OfferType.Unlimited));

            // A six-month subscription at 30 gives 30 / 6 = 5 per month.
            Assert.Equal(5m, new SubscriptionOffer(30m, Products.MegaPackSixMonthsSubscription, PackType.Mega, OfferType.SubscriptionSixMonths).PerMonthPrice);
            Assert.Equal(9m, new SubscriptionOffer(9m, Products.MegaPackOneMonthSubscription, PackType.Mega, OfferType.SubscriptionMonth).PerMonthPrice);
            // The product is the one-month subscription here too, yet the weekly offer type gives
            // a different monthly figure, so PerMonthPrice follows OfferType and not the product.
            // Ten per week does not come out at a whole number of cents, so the value is rounded
            // to 43.33 before comparing.
            Assert.Equal(43.33m, Math.Round(new SubscriptionOffer(10m, Products.MegaPackOneMonthSubscription, PackType.Mega, OfferType.SubscriptionWeek).PerMonthPrice, 2));
        }

        [Fact]
        public void OffersAreNamedForStoresAndAnalytics()
        {
            Assert.Equal("dravotovideoconvertermegapack1year", OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(Products.MegaPackOneYear));
            Assert.Equal("six_months", OfferType.SubscriptionSixMonths.ToAnalyticsString());
            Assert.Equal("SubscriptionSixMonth", OfferType.SubscriptionSixMonths.ToUserBehaviorAnalyticsString());
            // Trial has no analytics name, and asking for one throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => OfferType.Trial.ToAnalyticsString());
            // OneYear counts as unlimited even though it has an end.
            Assert.True(OfferType.OneYear.IsUnlimited());
            Assert.False(OfferType.Trial.IsSubscription());
            Assert.Equal("mega", PackType.Mega.ToAnalyticsString());
            Assert.Equal("Super Sale Pack", PackType.SuperSale.ToUserBehaviorAnalyticsString());
            Assert.Equal("EUR €", $"{Currency.Euro.ToCurrencyCode()} {Currency.Euro.ToCurrencySign()}");
            Assert.Equal("USD $", $"{Currency.Usd.ToCurrencyCode()} {Currency.Usd.ToCurrencySign()}");
            // Sale products are told apart from the regular unlimited products of the same pack.
            Assert.True(Products.GoldPackSale.IsSaleProduct());
            Assert.False(Products.GoldPackUnlimited.IsSaleProduct());
        }
    }
}
