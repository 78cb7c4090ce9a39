/*
 * An immutable pair of a product name and its assigned experiment variant, both set once in the
 * constructor.
 */
namespace Common.Experiments.Tools
{
    public class PaymentExperimentInfo
    {
        public PaymentExperimentInfo(string productName, string variant)
        {
            ProductName = productName;
            Variant = variant;
        }

        public string ProductName { get; }
        public string Variant { get; }
    }
}
