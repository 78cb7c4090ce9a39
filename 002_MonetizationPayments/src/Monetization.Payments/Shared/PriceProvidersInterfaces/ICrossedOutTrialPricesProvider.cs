/*
 * Supplies the crossed-out reference price for the trial period.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ICrossedOutTrialPricesProvider
    {
        decimal GetCrossedOutTrialPeriodPrice();
    }
}
