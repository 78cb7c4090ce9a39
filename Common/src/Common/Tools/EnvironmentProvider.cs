/*
 * Decides the running environment from the registry each time it is asked.
 */
using System;

namespace Common.Tools
{
    /// <summary>Beta when the products' registry key says Environment=Beta, else production.</summary>
    public class EnvironmentProvider : IEnvironmentProvider
    {
        private readonly IRegedit _regedit;

        public EnvironmentProvider(IRegedit regedit)
        {
            _regedit = regedit;
        }

        public ApplicationEnvironment GetEnvironment()
        {
            // A read-only session per call means a registry change shows up on the next call. Only
            // "Beta", in any letter case, gives Beta; a missing value or any other text means
            // production.
            using (var session = _regedit.OpenReadonlySession())
            {
                var environment = session.GetValue("Environment", string.Empty);
                return string.Equals(environment, nameof(ApplicationEnvironment.Beta), StringComparison.OrdinalIgnoreCase)
                    ? ApplicationEnvironment.Beta
                    : ApplicationEnvironment.Live;
            }
        }
    }
}
