/*
 * Stores, per product name, the payment link experiment variant the product was assigned.
 */
namespace Common.Tools.PaymentLinkExperiments
{
    public interface IPaymentLinkExperimentsStorage
    {
        bool Contains(string productName);

        string GetExperimentValue(string productName);

        void SaveExperiment(string productName, string variant);
    }
}
