/*
 * Asks for the experiment variant and link for one payment, given a previously stored experiment
 * value.
 */
namespace Monetization.Payments.PaymentExperiment
{
    public interface IExperimentProvider
    {
        PaymentExperiment ProvideExperiment(string productName, string paymentButton, decimal paymentAmount, string country, string referrer, string experimentValue);
    }
}
