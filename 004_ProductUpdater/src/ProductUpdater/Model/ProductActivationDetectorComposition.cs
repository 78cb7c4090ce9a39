/*
 * Treats the user as activated when any of the given detectors says so.
 */
using System.Linq;

namespace ProductUpdater.Model
{
    public class ProductActivationDetectorComposition : IProductActivationDetector
    {
        private readonly IProductActivationDetector[] _detectors;

        public ProductActivationDetectorComposition(IProductActivationDetector[] detectors)
        {
            _detectors = detectors;
        }

        /// <summary>
        /// Detectors run in array order and stop at the first true; an empty array gives false.
        /// </summary>
        public bool UserHasActivatedProducts() => _detectors.Any(detector => detector.UserHasActivatedProducts());
    }
}
