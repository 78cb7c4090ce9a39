using System;
using Common.Tools;

namespace ProductUpdater.Tools
{
    /// <summary>Diagnostics lines on the console, written when ProductUpdaterPeepholeFeature is on or in the Beta environment.</summary>
    public class Peephole : IPeephole
    {
        private readonly bool _isOpen;

        public Peephole(IEnvironmentProvider environmentProvider)
        {
            _isOpen = Toggling.IncompleteFeatures.IsEnabled<ProductUpdaterPeepholeFeature>() ||
                      environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta;
        }

        public void WriteLine(string value)
        {
            if (_isOpen)
                Console.WriteLine(value);
        }
    }
}
