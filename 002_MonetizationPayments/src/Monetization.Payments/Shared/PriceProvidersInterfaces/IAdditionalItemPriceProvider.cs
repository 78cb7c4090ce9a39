/*
 * Supplies the price of an item added to an offer.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IAdditionalItemPriceProvider
    {
        decimal GetAdditionalItemPrice();
    }
}
