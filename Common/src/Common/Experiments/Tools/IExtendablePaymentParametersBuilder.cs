/*
 * Lets a payment parameter builder take in one payment experiment's product and variant.
 */
namespace Common.Experiments.Tools
{
    public interface IExtendablePaymentParametersBuilder
    {
        void AppendExperimentInfo(PaymentExperimentInfo experimentInfo);
    }
}
