/*
 * Keeps each product's payment link experiment variant as a registry value named after the
 * product. Each call opens and disposes its own session: read-only for lookups, writable for
 * saving.
 */
namespace Common.Tools.PaymentLinkExperiments
{
    /// <summary>The payment link experiment of each product, one registry value a product.</summary>
    public class PaymentLinkExperimentsStorage : IPaymentLinkExperimentsStorage
    {
        private readonly IRegedit _regedit;

        public PaymentLinkExperimentsStorage(IRegedit regedit)
        {
            _regedit = regedit;
        }

        /// <summary>
        /// Checks existence with KeyExists under the product name, while the variant itself is read
        /// as a value.
        /// </summary>
        public bool Contains(string productName)
        {
            using (var session = _regedit.OpenReadonlySession())
                return session.KeyExists(productName);
        }

        /// <summary>
        /// Passes null as the default, so a product with no saved value gives null.
        /// </summary>
        public string GetExperimentValue(string productName)
        {
            using (var session = _regedit.OpenReadonlySession())
                return session.GetValue(productName, null);
        }

        public void SaveExperiment(string productName, string variant)
        {
            using (var session = _regedit.OpenSession())
                session.SetValue(productName, variant);
        }
    }
}
