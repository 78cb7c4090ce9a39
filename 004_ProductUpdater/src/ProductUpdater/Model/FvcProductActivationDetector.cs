/*
 * Decides whether the converter is activated by scanning the value names of a read-only registry
 * session opened through IRegedit. The answer is logged to IPeephole and then returned.
 */
using System;
using System.Linq;
using Common.Tools;
using ProductUpdater.Tools;

namespace ProductUpdater.Model
{
    /// <summary>The converter is activated when one of its *Activated values, packs aside, is True.</summary>
    public class FvcProductActivationDetector : IProductActivationDetector
    {
        private readonly IRegedit _regedit;
        private readonly string[] _excludedValueNames;
        private readonly IPeephole _peephole;

        public FvcProductActivationDetector(IRegedit regedit, string[] excludedValueNames, IPeephole peephole)
        {
            _regedit = regedit;
            _excludedValueNames = excludedValueNames;
            _peephole = peephole;
        }

        public bool UserHasActivatedProducts()
        {
            using (var session = _regedit.OpenReadonlySession())
            {
                // The suffix test ignores case, but excluded names must match exactly. Any stops
                // at the first value that parses as true, so "True" or "true" counts and "1" does
                // not.
                var activated = session.GetValueNames()
                    .Where(name => name.EndsWith("Activated", StringComparison.OrdinalIgnoreCase) && !_excludedValueNames.Contains(name))
                    .Any(name => bool.TryParse(session.GetValue(name, null), out var value) && value);
                _peephole.WriteLine($"Converter activated: {activated}");
                return activated;
            }
        }
    }
}
