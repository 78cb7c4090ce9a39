/*
 * Keeps one experiment variant per product in storage and exchanges it with the experiment
 * provider. The stored token, or an empty string when none is stored, is sent with payment button
 * card. A non-empty variant that differs from the stored one is written back, so the next call for
 * that product sends it.
 */
using Common.Tools.PaymentLinkExperiments;

namespace Monetization.Payments.PaymentExperiment
{
    public class FastSpringPaymentExperimentRetriever : IPaymentExperimentRetriever
    {
        private readonly IExperimentProvider _experimentProvider;
        private readonly IPaymentLinkExperimentsStorage _paymentLinkExperimentsStorage;

        public FastSpringPaymentExperimentRetriever(IExperimentProvider experimentProvider, IPaymentLinkExperimentsStorage paymentLinkExperimentsStorage)
        {
            _experimentProvider = experimentProvider;
            _paymentLinkExperimentsStorage = paymentLinkExperimentsStorage;
        }

        public PaymentExperiment GetExperiment(string productName, decimal paymentAmount, string country, string referrer)
        {
            var experimentExists = _paymentLinkExperimentsStorage.Contains(productName);
            var experimentToken = string.Empty;
            if (experimentExists)
            {
                experimentToken = _paymentLinkExperimentsStorage.GetExperimentValue(productName);
            }

            var paymentExperiment = _experimentProvider.ProvideExperiment(productName, "card", paymentAmount, country,
                                                                            referrer, experimentToken);

            string variant = paymentExperiment.Variant;

            // An empty variant leaves any stored token in place.
            if (!string.IsNullOrEmpty(variant))
            {
                // When nothing was stored, the short-circuit skips GetExperimentValue. Otherwise
                // the stored value is read again and saved only if it differs: stored A and
                // returned B saves B, while returned A writes nothing.
                if (!experimentExists || !_paymentLinkExperimentsStorage.GetExperimentValue(productName).Equals(variant))
                {
                    _paymentLinkExperimentsStorage.SaveExperiment(productName, variant);
                }
            }

            return paymentExperiment;
        }
    }
}
