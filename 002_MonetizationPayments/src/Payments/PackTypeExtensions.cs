/*
 * Converts PackType values into two sets of analytics labels through switches with no shared
 * state. ToAnalyticsString returns snake_case ids and covers more pack types than
 * ToUserBehaviorAnalyticsString. The latter has no case for Infinite, Premium, ConversionPremium
 * or FvdRemoveBranding and throws ArgumentOutOfRangeException for them.
 */
using System;

namespace Monetization.Payments
{
    public static class PackTypeExtensions
    {
        public static string ToAnalyticsString(this PackType packType)
        {
            switch (packType)
            {
                // KingLevel's id keeps the enum name, while its user-behavior label below calls it
                // an exit offer gold pack.
                case PackType.KingLevel:
                    return "king_level";
                case PackType.SuperSale:
                    return "super_sale";
                case PackType.Gold:
                    return "gold";
                case PackType.RemoveBranding:
                    return "remove_branding";
                case PackType.Subtitles:
                    return "subtitles";
                case PackType.SuperSpeed:
                    return "super_speed";
                case PackType.Web:
                    return "web";
                case PackType.Mp3:
                    return "mp3";
                case PackType.Mega:
                    return "mega";
                case PackType.Infinite:
                    return "infinite";
                case PackType.Premium:
                    return "premium";
                // The words are reversed from the member name: ConversionPremium gives
                // premium_conversion.
                case PackType.ConversionPremium:
                    return "premium_conversion";
                case PackType.FvdRemoveBranding:
                    return "fvd_remove_branding";
                default:
                    throw new ArgumentOutOfRangeException(nameof(packType), packType, null);
            }
        }

        /// <summary>
        /// Returns readable labels with spaces; RemoveBranding and SuperSpeed leave out the word
        /// Pack that the other labels carry.
        /// </summary>
        public static string ToUserBehaviorAnalyticsString(this PackType packType)
        {
            switch (packType)
            {
                case PackType.KingLevel:
                    return "Exit Offer Gold Pack";
                case PackType.SuperSale:
                    return "Super Sale Pack";
                case PackType.Gold:
                    return "Gold Pack";
                case PackType.RemoveBranding:
                    return "Remove Branding";
                case PackType.Subtitles:
                    return "Subtitles Pack";
                case PackType.SuperSpeed:
                    return "Super Speed";
                case PackType.Web:
                    return "Web Pack";
                case PackType.Mp3:
                    return "Mp3 Pack";
                case PackType.Mega:
                    return "Mega Pack";
                // Any pack type outside the nine cases above throws, which includes the four types
                // that only ToAnalyticsString covers.
                default:
                    throw new ArgumentOutOfRangeException(nameof(packType), packType, null);
            }
        }
    }
}
