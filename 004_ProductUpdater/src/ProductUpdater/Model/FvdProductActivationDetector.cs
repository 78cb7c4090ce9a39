/*
 * Reads the single Activated value from a read-only IRegedit session, logs the result to IPeephole
 * and returns it.
 */
using Common.Tools;
using ProductUpdater.Tools;

namespace ProductUpdater.Model
{
    /// <summary>The downloader is activated when its Activated value is True.</summary>
    public class FvdProductActivationDetector : IProductActivationDetector
    {
        private readonly IRegedit _regedit;
        private readonly IPeephole _peephole;

        public FvdProductActivationDetector(IRegedit regedit, IPeephole peephole)
        {
            _regedit = regedit;
            _peephole = peephole;
        }

        public bool UserHasActivatedProducts()
        {
            using (var session = _regedit.OpenReadonlySession())
            {
                // Only a string that bool.TryParse accepts as true counts; a missing value, "1" or
                // "yes" gives false.
                var activated = bool.TryParse(session.GetValue("Activated", null), out var value) && value;
                _peephole.WriteLine($"Downloader activated: {activated}");
                return activated;
            }
        }
    }
}
