/*
 * Adds the discount price contract to the two-price provider interface.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IPackTwoPricesProviderWithDiscount : IPackTwoPricesProvider, IDiscountPriceProvider
    {
    }
}
