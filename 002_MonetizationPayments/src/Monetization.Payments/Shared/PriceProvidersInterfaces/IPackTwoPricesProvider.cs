/*
 * Combines the one-year and unlimited price contracts into one interface.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IPackTwoPricesProvider : IOneYearPriceProvider, IUnlimitedPriceProvider
    {
    }
}
