/*
 * Supplies the price of the unlimited offer; ExitOfferPriceProvider implements it.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IUnlimitedPriceProvider
    {
        decimal GetUnlimitedPrice();
    }
}
