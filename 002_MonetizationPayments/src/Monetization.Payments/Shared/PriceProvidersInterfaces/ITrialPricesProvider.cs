/*
 * Supplies trial pricing: initial and regular price, length, unit text and a crossed-out price.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ITrialPricesProvider
    {
        decimal GetInitialTrialPeriodPrice();
        decimal GetTrialPeriodPrice();
        int GetTrialPeriodLength();
        string GetTrialPeriodUnit();
        decimal GetCrossedOutTrialPeriodPrice();
    }
}
