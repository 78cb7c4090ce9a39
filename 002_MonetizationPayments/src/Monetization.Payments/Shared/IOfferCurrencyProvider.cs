/*
 * Supplies the offer currency; both Uri providers that use it call it per link.
 */
namespace Monetization.Payments
{
    public interface IOfferCurrencyProvider
    {
        Currency GetCurrency();
    }
}
