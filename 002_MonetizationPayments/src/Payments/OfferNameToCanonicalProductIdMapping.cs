/*
 * Translates Products enum members into fixed identifier strings through one switch, with no table
 * or shared state. Each case returns a literal, so a member maps to the same id on every call.
 * Products.Unknown and members without a case both throw, but with different exception types:
 * InvalidOperationException and ArgumentOutOfRangeException.
 */
using System;

namespace Monetization.Payments
{
    public static class OfferNameToCanonicalProductIdMapping
    {
        /// <summary>
        /// The ids follow no single naming scheme, so each one has to be read here and cannot be
        /// built from the member name.
        /// </summary>
        public static string GetCanonicalProductId(Products product)
        {
            switch (product)
            {
                // The Unlimited, OneYear and Sale members of the first pack families map to ids
                // with no separators; the month-based members further down use hyphenated ids.
                case Products.MegaPackUnlimited:
                    return "dravotovideoconvertermegapackunlimited";
                case Products.MegaPackOneYear:
                    return "dravotovideoconvertermegapack1year";
                case Products.WebPackUnlimited:
                    return "dravotovideoconverterwebpackunlimited";
                case Products.WebPackOneYear:
                    return "dravotovideoconverterwebpack1year";
                // Sale members map to short ids whose shape differs from the Unlimited and OneYear
                // ids of the same pack; trailing digits in some of them are part of the literal,
                // not computed.
                case Products.WebPackSale:
                    return "webpacksale";
                case Products.GoldPackUnlimited:
                    return "dravotovideoconvertergoldpackunlimited";
                case Products.GoldPackOneYear:
                    return "dravotovideoconvertergoldpack1year";
                case Products.GoldPackSale:
                    return "goldpacksale85";
                // These RemoveBranding ids do not contain the words of their member names, so
                // searching for the pack name will not find them.
                case Products.RemoveBrandingPackUnlimited:
                    return "dravotogoldpacktotalunlimited";
                case Products.RemoveBrandingPackOneYear:
                    return "dravotogoldpacktotal1year";
                case Products.RemoveBrandingPackSale:
                    return "removebrandingsale85";
                case Products.SubtitlesPackUnlimited:
                    return "dravotovideoconvertersubtitlepackunlimited";
                case Products.SubtitlesPackOneYear:
                    return "dravotovideoconvertersubtitle1year";
                case Products.SubtitlesPackSale:
                    return "subtitlespacksale85";
                case Products.SuperSpeedPackUnlimited:
                    return "superspeedpackunlimited";
                case Products.SuperSpeedPackOneYear:
                    return "superspeedpack1year";
                case Products.SuperSpeedPackSale:
                    return "superspeedpacksale45";
                // The Mp3 ids use different words and word order from the other packs' ids in this
                // group.
                case Products.Mp3PackUnlimited:
                    return "videotomp3forever";
                case Products.Mp3PackOneYear:
                    return "videotomp31year";
                case Products.Mp3PackSale:
                    return "conversiontomp3sale85";
                // FvcKingLevel and FvcExitOffer map to ids that share no stem with each other, one
                // unhyphenated and one hyphenated.
                case Products.FvcKingLevel:
                    return "goldpack2";
                case Products.FvcExitOffer:
                    return "dravoto-gold-pack-exit-offer";
                // From here the one-month and six-month members come in pairs: a Subscription
                // member maps to an id ending in -sb, and the matching Preselected member to the
                // same id without that suffix, e.g. GoldPackOneMonthSubscription versus
                // GoldPackOneMonthPreselected.
                case Products.GoldPackOneMonthSubscription:
                    return "dravoto-gold-pack-1-month-sb";
                case Products.GoldPackSixMonthsSubscription:
                    return "dravoto-gold-pack-6-month-sb";
                case Products.GoldPackOneMonthPreselected:
                    return "dravoto-gold-pack-1-month";
                case Products.GoldPackSixMonthsPreselected:
                    return "dravoto-gold-pack-6-month";

                case Products.SuperSpeedPackOneMonthSubscription:
                    return "dravoto-super-speed-pack-1-month-sb";
                case Products.SuperSpeedPackSixMonthsSubscription:
                    return "dravoto-super-speed-pack-6-month-sb";
                case Products.SuperSpeedPackOneMonthPreselected:
                    return "dravoto-super-speed-pack-1-month";
                case Products.SuperSpeedPackSixMonthsPreselected:
                    return "dravoto-super-speed-pack-6-month";

                case Products.WebPackOneMonthSubscription:
                    return "dravoto-web-pack-1-month-sb";
                case Products.WebPackOneMonthPreselected:
                    return "dravoto-web-pack-1-month";
                case Products.WebPackSixMonthsSubscription:
                    return "dravoto-web-pack-6-month-sb";
                case Products.WebPackSixMonthsPreselected:
                    return "dravoto-web-pack-6-month";

                case Products.MegaPackOneMonthSubscription:
                    return "dravoto-mega-pack-1-month-sb";
                case Products.MegaPackOneMonthPreselected:
                    return "dravoto-mega-pack-1-month";
                case Products.MegaPackSixMonthsSubscription:
                    return "dravoto-mega-pack-6-month-sb";
                case Products.MegaPackSixMonthsPreselected:
                    return "dravoto-mega-pack-6-month";

                // The Mp3 hyphenated ids leave out the word pack that the other hyphenated
                // families keep.
                case Products.Mp3PackOneMonthSubscription:
                    return "dravoto-mp3-1-month-sb";
                case Products.Mp3PackOneMonthPreselected:
                    return "dravoto-mp3-1-month";
                case Products.Mp3PackSixMonthsSubscription:
                    return "dravoto-mp3-6-month-sb";
                case Products.Mp3PackSixMonthsPreselected:
                    return "dravoto-mp3-6-month";

                case Products.RemoveBrandingPackOneMonthSubscription:
                    return "dravoto-remove-branding-1-month-sb";
                case Products.RemoveBrandingPackSixMonthsSubscription:
                    return "dravoto-remove-branding-6-month-sb";
                case Products.RemoveBrandingPackOneMonthPreselected:
                    return "dravoto-remove-branding-1-month";
                case Products.RemoveBrandingPackSixMonthsPreselected:
                    return "dravoto-remove-branding-6-month";

                case Products.SubtitlesPackOneMonthSubscription:
                    return "dravoto-subtitles-pack-1-month-sb";
                case Products.SubtitlesPackSixMonthsSubscription:
                    return "dravoto-subtitles-pack-6-month-sb";
                case Products.SubtitlesPackOneMonthPreselected:
                    return "dravoto-subtitles-pack-1-month";
                case Products.SubtitlesPackSixMonthsPreselected:
                    return "dravoto-subtitles-pack-6-month";

                // SuperSalePack has one id and no duration variants.
                case Products.SuperSalePack:
                    return "dravotosupersale";

                // The NewDesign members reuse the remove-branding ids with a -new suffix, and the
                // unlimited variant is spelled unlimited rather than lifetime.
                case Products.RemoveBrandingPackNewDesignOneMonthSubscription:
                    return "dravoto-remove-branding-1-month-sb-new";
                case Products.RemoveBrandingPackNewDesignSixMonthsSubscription:
                    return "dravoto-remove-branding-6-month-sb-new";
                case Products.RemoveBrandingPackNewDesignUnlimited:
                    return "dravoto-remove-branding-unlimited-new";

                // Promotion members map to ids containing sub-promotion, and the SecondPosition
                // members insert secondposition before it. The plural is not uniform: the
                // remove-branding six-month promotion uses 6-month while the other packs use
                // 6-months, so each id must be copied exactly.
                case Products.RemoveBrandingPackOneWeekSubscriptionPromotion:
                    return "dravoto-remove-branding-1-week-sub-promotion";
                case Products.RemoveBrandingPackOneMonthSubscriptionPromotion:
                    return "dravoto-remove-branding-1-month-sub-promotion";
                case Products.RemoveBrandingPackOneMonthSecondPositionSubscriptionPromotion:
                    return "dravoto-remove-branding-1-month-secondposition-sub-promotion";
                case Products.RemoveBrandingPackSixMonthsSubscriptionPromotion:
                    return "dravoto-remove-branding-6-month-sub-promotion";
                case Products.SubtitlesPackOneWeekSubscriptionPromotion:
                    return "dravoto-subtitles-pack-1-week-sub-promotion";
                case Products.SubtitlesPackOneMonthSubscriptionPromotion:
                    return "dravoto-subtitles-pack-1-month-sub-promotion";
                case Products.SubtitlesPackOneMonthSecondPositionSubscriptionPromotion:
                    return "dravoto-subtitles-pack-1-month-secondposition-sub-promotion";
                case Products.SubtitlesPackSixMonthsSubscriptionPromotion:
                    return "dravoto-subtitles-pack-6-months-sub-promotion";

                case Products.WebPackOneWeekSubscriptionPromotion:
                    return "dravoto-web-pack-1-week-sub-promotion";
                case Products.WebPackOneMonthSubscriptionPromotion:
                    return "dravoto-web-pack-1-month-sub-promotion";
                case Products.WebPackOneMonthSecondPositionSubscriptionPromotion:
                    return "dravoto-web-pack-1-month-secondposition-sub-promotion";
                case Products.WebPackSixMonthsSubscriptionPromotion:
                    return "dravoto-web-pack-6-months-sub-promotion";

                case Products.Mp3PackOneWeekSubscriptionPromotion:
                    return "dravoto-mp3-1-week-sub-promotion";
                case Products.Mp3PackOneMonthSubscriptionPromotion:
                    return "dravoto-mp3-1-month-sub-promotion";
                case Products.Mp3PackOneMonthSecondPositionSubscriptionPromotion:
                    return "dravoto-mp3-1-month-secondposition-sub-promotion";
                case Products.Mp3PackSixMonthsSubscriptionPromotion:
                    return "dravoto-mp3-6-months-sub-promotion";

                case Products.SuperSpeedPackOneWeekSubscriptionPromotion:
                    return "dravoto-super-speed-pack-1-week-sub-promotion";
                case Products.SuperSpeedPackOneMonthSubscriptionPromotion:
                    return "dravoto-super-speed-pack-1-month-sub-promotion";
                case Products.SuperSpeedPackOneMonthSecondPositionSubscriptionPromotion:
                    return "dravoto-super-speed-pack-1-month-secondposition-sub-promotion";
                case Products.SuperSpeedPackSixMonthsSubscriptionPromotion:
                    return "dravoto-super-speed-pack-6-months-sub-promotion";

                case Products.GoldPackOneWeekSubscriptionPromotion:
                    return "dravoto-gold-pack-1-week-sub-promotion";
                // The SubscriptionUnlimited members map to short week and month ids with no
                // promotion suffix, separate from the promotion ids around them.
                case Products.GoldPackOneWeekSubscriptionUnlimited:
                    return "dravoto-gold-pack-week";
                case Products.GoldPackOneMonthSubscriptionPromotion:
                    return "dravoto-gold-pack-1-month-sub-promotion";
                case Products.GoldPackOneMonthSecondPositionSubscriptionPromotion:
                    return "dravoto-gold-pack-1-month-secondposition-sub-promotion";
                case Products.GoldPackOneMonthSubscriptionUnlimited:
                    return "dravoto-gold-pack-month";
                case Products.GoldPackSixMonthsSubscriptionPromotion:
                    return "dravoto-gold-pack-6-months-sub-promotion";

                // In this family the one-week and one-month subscription members map to
                // promotion-style ids, the one-month one carrying secondposition. The Unlimited,
                // Sale and ExitOffer members share a lifetime-based stem.
                case Products.MegaPackEverywhereOneWeekSubscription:
                    return "dravoto-mega-pack-1-week-sub-promotion";
                case Products.MegaPackEverywhereOneWeekSubscriptionUnlimited:
                    return "dravoto-mega-pack-week";
                case Products.MegaPackEverywhereOneMonthSubscription:
                    return "dravoto-mega-pack-1-month-secondposition-sub-promotion";
                case Products.MegaPackEverywhereOneMonthSubscriptionUnlimited:
                    return "dravoto-mega-pack-month";
                case Products.MegaPackEverywhereUnlimited:
                    return "dravoto-mega-pack-lifetime";
                case Products.MegaPackEverywhereSale:
                    return "dravoto-mega-pack-lifetime-sale";
                case Products.MegaPackEverywhereExitOffer:
                    return "dravoto-mega-pack-lifetime-exit-offer";

                // The two trial members map to different ids; the ExWs218 part of the enum names
                // does not appear in any id.
                case Products.MegaPackTrialOneWeekSubscription:
                    return "dravoto-trial-version-1-week";

                case Products.MegaPackTrialOneWeekSubscriptionExWs218:
                    return "dravoto-mega-pack-1-week-trial";

                case Products.MegaPackOneWeekSubscriptionPromotion10ExWs218:
                    return "dravoto-mega-pack-1-week-sub-promotion-10";

                // The Infinite members use an id stem of their own, separate from the other
                // Unlimited and OneYear members.
                case Products.InfinitePackOneYear:
                    return "dravotoaudioconverterinfinitepack1year";

                case Products.InfinitePackUnlimited:
                    return "dravotoaudioconverterinfinitepackunlimited";

                // These last three members have no duration or sale variants, each with a single
                // hyphenated id.
                case Products.TechnicalSupport:
                    return "technical-support";

                case Products.ProgramActivationKey:
                    return "program-activation-key";

                case Products.DownloadInsuranceService:
                    return "download-insurance-service";

                // Unknown is rejected with its own exception type, so it can be told apart from an
                // unmapped member.
                case Products.Unknown:
                    throw new InvalidOperationException("Unknown product");
                // Any member without a case, including ones later added to Products, ends here and
                // throws with the product parameter named.
                default:
                    throw new ArgumentOutOfRangeException(nameof(product), "Product not found");
            }
        }
    }
}
