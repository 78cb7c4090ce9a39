/*
 * Supplies a discounted price together with its discount as an integer.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IDiscountPriceProvider
    {
        decimal GetDiscountPrice();
        int GetDiscount();
    }
}
