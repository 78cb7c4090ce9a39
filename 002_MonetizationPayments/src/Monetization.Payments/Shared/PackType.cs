/*
 * Pack kinds grouped under FVC and FVD comments. Values are implicit from 0, so inserting a member
 * shifts every later value.
 */
namespace Monetization.Payments
{
    public enum PackType
    {
        //FVC
        KingLevel,
        SuperSale,
        Gold,
        RemoveBranding,
        Subtitles,
        SuperSpeed,
        Web,
        Mp3,
        Mega,
        Infinite,

        //FVD
        Premium,
        ConversionPremium,
        FvdRemoveBranding
    }
}
