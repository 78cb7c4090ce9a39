/*
 * An immutable pair of experiment variant and payment link, set once in the constructor.
 * RemotePaymentExperimentProvider uses empty strings for both when it gets no redirect.
 */
namespace Monetization.Payments.PaymentExperiment
{
    public class PaymentExperiment
    {
        #region Constructors

        public PaymentExperiment(string variant, string link)
        {
            Variant = variant;
            Link = link;
        }

        #endregion

        #region Properties

        public string Variant
        {
            get;
        }

        public string Link
        {
            get;
        }

        #endregion
    }
}
