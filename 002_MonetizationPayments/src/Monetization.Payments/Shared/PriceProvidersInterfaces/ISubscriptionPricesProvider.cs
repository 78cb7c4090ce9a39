/*
 * Supplies subscription pricing: initial and regular price, length and unit text for the short and
 * long periods, plus the unlimited price.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ISubscriptionPricesProvider
    {
        decimal GetInitialShortPeriodPrice();
        decimal GetShortPeriodPrice();
        int GetShortPeriodLength();
        string GetShortPeriodUnit();
        decimal GetInitialLongPeriodPrice();
        decimal GetLongPeriodPrice();
        int GetLongPeriodLength();
        string GetLongPeriodUnit();
        decimal GetUnlimitedPeriodPrice();
    }
}
