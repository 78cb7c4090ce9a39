/*
 * Classifies products: IsSaleProduct is true only for the six sale variants of the web, gold,
 * branding-removal, subtitles, speed and MP3 packs, and false for every other product.
 */
namespace Monetization.Payments
{
    public static class ProductsExtensions
    {
        public static bool IsSaleProduct(this Products product)
        {
            switch (product)
            {
                    case Products.WebPackSale:
                    case Products.GoldPackSale:
                    case Products.RemoveBrandingPackSale:
                    case Products.SubtitlesPackSale:
                    case Products.SuperSpeedPackSale:
                    case Products.Mp3PackSale:
                        return true;
                    default:
                        return false;
            }
        }
    }
}
