/*
 * Numbers every product the payment code can name, grouped by comments into FVC, sales, FVD and
 * other ranges. Each value is set explicitly, running from 0 to 117 with no gaps or repeats.
 * Members 3 through 55 and eight FVD members carry Obsolete with a message. That attribute only
 * turns a use of the name in code into a compiler warning, so these members still exist, format
 * and parse as usual. The System import supplies the Obsolete attribute.
 */
using System;

namespace Monetization.Payments
{
    /// <summary>
    /// Explicit numbers keep every value stable when members are inserted or reordered. A repeated
    /// number would still compile but would make two names share one value. Unknown, as 0, is also
    /// what an unset Products field or default(Products) holds.
    /// </summary>
    public enum Products
    {
// ReSharper disable BuiltInTypeReferenceStyle
        Unknown = 0,        // such type makes more informative lists when logging

        // fvc
        InfinitePackUnlimited = 1,
        /// <summary>
        /// Values 1 and 2 are the only FVC members below 56 without the Obsolete mark.
        /// </summary>
        InfinitePackOneYear = 2,
        /// <summary>
        /// Every member from 3 through 55 is marked Obsolete. A number cast or parsed into Products
        /// raises no warning, so (Products)3 still gives MegaPackOneYear and numbers received from
        /// elsewhere still map onto these names.
        /// </summary>
        [Obsolete("must not use in FVC")]
        MegaPackOneYear = 3,
        [Obsolete("must not use in FVC")]
        WebPackOneYear = 4,
        [Obsolete("must not use in FVC")]
        GoldPackOneYear = 5,
        [Obsolete("must not use in FVC")]
        RemoveBrandingPackOneYear = 6,
        [Obsolete("must not use in FVC")]
        SubtitlesPackOneYear = 7,
        [Obsolete("must not use in FVC")]
        SuperSpeedPackOneYear = 8,
        [Obsolete("must not use in FVC")]
        Mp3PackOneYear = 9,            
        [Obsolete("must not use in FVC")]
        FvcKingLevel = 10,
        [Obsolete("must not use in FVC")]
        GoldPackOneMonthSubscription = 11,
        [Obsolete("must not use in FVC")]        
        GoldPackSixMonthsSubscription = 12,
        [Obsolete("must not use in FVC")]        
        GoldPackOneMonthPreselected = 13,
        [Obsolete("must not use in FVC")]         
        GoldPackSixMonthsPreselected = 14,
        [Obsolete("must not use in FVC")]        
        SuperSpeedPackOneMonthSubscription = 15,
        [Obsolete("must not use in FVC")]
        SuperSpeedPackSixMonthsSubscription = 16,
        [Obsolete("must not use in FVC")]        
        SuperSpeedPackOneMonthPreselected = 17,
        [Obsolete("must not use in FVC")]        
        SuperSpeedPackSixMonthsPreselected = 18,
        [Obsolete("must not use in FVC")]        
        WebPackOneMonthSubscription = 19,
        [Obsolete("must not use in FVC")]        
        WebPackSixMonthsSubscription = 20,
        [Obsolete("must not use in FVC")]        
        WebPackOneMonthPreselected = 21,
        [Obsolete("must not use in FVC")]        
        WebPackSixMonthsPreselected = 22,
        [Obsolete("must not use in FVC")]        
        MegaPackOneMonthPreselected = 23,
        [Obsolete("must not use in FVC")]        
        MegaPackSixMonthsPreselected = 24,
        [Obsolete("must not use in FVC")]        
        Mp3PackOneMonthSubscription = 25,
        [Obsolete("must not use in FVC")]        
        Mp3PackSixMonthsSubscription = 26,
        [Obsolete("must not use in FVC")]        
        Mp3PackOneMonthPreselected = 27,
        [Obsolete("must not use in FVC")]        
        Mp3PackSixMonthsPreselected = 28,
        [Obsolete("must not use in FVC")]        
        RemoveBrandingPackOneMonthSubscription = 29,
        [Obsolete("must not use in FVC")]        
        RemoveBrandingPackSixMonthsSubscription = 30,
        [Obsolete("must not use in FVC")]         
        RemoveBrandingPackOneMonthPreselected = 31,
        [Obsolete("must not use in FVC")]         
        RemoveBrandingPackSixMonthsPreselected = 32,
        [Obsolete("must not use in FVC")]        
        SubtitlesPackOneMonthSubscription = 33,
        [Obsolete("must not use in FVC")]        
        SubtitlesPackSixMonthsSubscription = 34,
        [Obsolete("must not use in FVC")]        
        SubtitlesPackOneMonthPreselected = 35,
        [Obsolete("must not use in FVC")]        
        SubtitlesPackSixMonthsPreselected = 36,
        [Obsolete("must not use in FVC")]        
        RemoveBrandingPackNewDesignOneMonthSubscription = 37,
        [Obsolete("must not use in FVC")]        
        RemoveBrandingPackNewDesignSixMonthsSubscription = 38,
        [Obsolete("must not use in FVC")]         
        RemoveBrandingPackNewDesignUnlimited = 39,
        [Obsolete("must not use in FVC")]        
        RemoveBrandingPackOneMonthSubscriptionPromotion = 40,
        [Obsolete("must not use in FVC")]        
        RemoveBrandingPackSixMonthsSubscriptionPromotion = 41,
        [Obsolete("must not use in FVC")]        
        SubtitlesPackOneMonthSubscriptionPromotion = 42,
        [Obsolete("must not use in FVC")]        
        SubtitlesPackSixMonthsSubscriptionPromotion = 43,
        [Obsolete("must not use in FVC")]        
        WebPackOneMonthSubscriptionPromotion = 44,
        [Obsolete("must not use in FVC")]        
        WebPackSixMonthsSubscriptionPromotion = 45,
        [Obsolete("must not use in FVC")]        
        SuperSpeedPackOneMonthSubscriptionPromotion = 46,
        [Obsolete("must not use in FVC")]        
        SuperSpeedPackSixMonthsSubscriptionPromotion = 47,
        [Obsolete("must not use in FVC")]        
        Mp3PackOneMonthSubscriptionPromotion = 48,
        [Obsolete("must not use in FVC")]        
        Mp3PackSixMonthsSubscriptionPromotion = 49,
        [Obsolete("must not use in FVC")]        
        GoldPackOneMonthSubscriptionPromotion = 50,
        [Obsolete("must not use in FVC")]        
        GoldPackSixMonthsSubscriptionPromotion = 51,
        [Obsolete("must not use in FVC")]         
        MegaPackOneMonthSubscriptionPomotion = 52,
        [Obsolete("must not use in FVC")]         
        MegaPackSixMonthsSubscriptionPomotion = 53,
        [Obsolete("must not use in FVC")]        
        MegaPackTrialOneWeekSubscriptionExWs218 = 54,
        [Obsolete("must not use in FVC")]        
        MegaPackOneWeekSubscriptionPromotion10ExWs218 = 55,
        /// <summary>
        /// From 56 on, no FVC or sales member is marked Obsolete, so any value from 56 to 100 can
        /// be named in code without a warning.
        /// </summary>
        MegaPackUnlimited = 56,
        MegaPackEverywhereUnlimited = 57,
        WebPackUnlimited = 58,
        MegaPackEverywhereSale = 59,
        WebPackSale = 60,
        GoldPackUnlimited = 61,
        GoldPackSale = 62,
        RemoveBrandingPackUnlimited = 63,
        RemoveBrandingPackSale = 64,
        SubtitlesPackUnlimited = 65,
        SubtitlesPackSale = 66,
        SuperSpeedPackUnlimited = 67,
        SuperSpeedPackSale = 68,
        Mp3PackUnlimited = 69,
        Mp3PackSale = 70,
        SuperSalePack = 71,    
        FvcExitOffer = 72,

        // sales 
        MegaPackOneMonthSubscription = 73,
        /// <summary>
        /// The sales range runs from 73 to 100, one value per member. ToString and Enum.Parse use
        /// the names exactly as written here.
        /// </summary>
        MegaPackSixMonthsSubscription = 74,
        RemoveBrandingPackOneWeekSubscriptionPromotion = 75,
        RemoveBrandingPackOneMonthSecondPositionSubscriptionPromotion = 76,
        SubtitlesPackOneWeekSubscriptionPromotion = 77,
        SubtitlesPackOneMonthSecondPositionSubscriptionPromotion = 78,
        WebPackOneWeekSubscriptionPromotion = 79,
        WebPackOneMonthSecondPositionSubscriptionPromotion = 80,
        SuperSpeedPackOneWeekSubscriptionPromotion = 81,
        SuperSpeedPackOneMonthSecondPositionSubscriptionPromotion = 82,
        Mp3PackOneWeekSubscriptionPromotion = 83,
        Mp3PackOneMonthSecondPositionSubscriptionPromotion = 84,
        GoldPackOneWeekSubscriptionPromotion = 85,
        GoldPackOneWeekSubscriptionUnlimited = 86,
        GoldPackOneMonthSecondPositionSubscriptionPromotion = 87,
        GoldPackOneMonthSubscriptionUnlimited = 88,
        MegaPackEverywhereOneWeekSubscription = 89,
        MegaPackEverywhereOneWeekSubscriptionUnlimited = 90,
        MegaPackEverywhereOneMonthSubscription = 91,
        MegaPackEverywhereOneMonthSubscriptionUnlimited = 92,
        MegaPackEverywhereExitOffer = 93,
        MegaPackTrialOneWeekSubscription = 94,
        RemoveBrandingPackOneWeekTrial = 95,
        SuperSpeedPackOneWeekTrial = 96,
        GoldPackOneWeekTrial = 97,
        SubtitlesPackOneWeekTrial = 98,
        Mp3PackOneWeekTrial = 99,
        WebPackOneWeekTrial = 100,

        // fvd
        PremiumUnlimited = 101,
        /// <summary>
        /// In the FVD range the mark is scattered: 102, 104 to 108, 111 and 112 are Obsolete, while
        /// 101, 103, 109, 110, 113 and 114 are not.
        /// </summary>
        [Obsolete("must not use in FVD")]
        PremiumOneYear = 102,
        PremiumSale = 103,
        [Obsolete("must not use in FVD")]
        ConversionPremiumUnlimited = 104,
        [Obsolete("must not use in FVD")]
        ConversionPremiumOneYear = 105,
        [Obsolete("must not use in FVD")]
        ConversionPremiumSale = 106,
        [Obsolete("must not use in FVD")]
        FvdRemoveBrandingPackUnlimited = 107,
        [Obsolete("must not use in FVD")]
        FvdRemoveBrandingPackOneYear = 108,
        FvdRemoveBrandingPackSale = 109,
        FvdKingLevel = 110,
        [Obsolete("must not use in FVD")]
        FvdRemoveBrandingSubscriptionMonth = 111,
        [Obsolete("must not use in FVD")]
        FvdPremiumPackSubscriptionMonth = 112,
        FvdPremiumPackSubscriptionMonthSecondVer = 113,
        FvdPremiumPackSubscriptionSixMonthSecondVer = 114,

        // other     
        DownloadInsuranceService = 115,
        /// <summary>
        /// The last range, 115 to 117, has no Obsolete members. 117 is the highest value, so a new
        /// member needs 118 or more to stay unique.
        /// </summary>
        ProgramActivationKey = 116,
        TechnicalSupport = 117
// ReSharper restore BuiltInTypeReferenceStyle
    }
}
