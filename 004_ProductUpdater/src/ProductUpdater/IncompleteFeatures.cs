using Toggling;

namespace ProductUpdater
{
    /// <summary>Diagnostics on the console: -ProductUpdaterPeepholeFeature.</summary>
    public class ProductUpdaterPeepholeFeature : IIncompleteFeature
    {
    }

    /// <summary>Acts as if in another country: -SpecificCountryFeature=de.</summary>
    public class SpecificCountryFeature : IIncompleteFeature
    {
    }

    /// <summary>Shows another language: -SpecificLocalizationFeature=de-DE.</summary>
    public class SpecificLocalizationFeature : IIncompleteFeature
    {
    }
}
