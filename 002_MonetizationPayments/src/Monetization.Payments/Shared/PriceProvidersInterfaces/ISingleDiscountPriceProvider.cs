/*
 * Supplies one price both with and without its discount.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ISingleDiscountPriceProvider
    {
        decimal GetPriceWithDiscount();
        decimal GetPriceWithoutDiscount();
    }
}
