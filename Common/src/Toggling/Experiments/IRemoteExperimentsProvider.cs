/*
 * Returns distribution data for the named experiments, typed by the variant model.
 */
using System.Collections.Generic;

namespace Toggling.Experiments
{
    public interface IRemoteExperimentsProvider<T>
    {
        IEnumerable<IExperimentDistributionData<T>> GetDistributions(string[] experimentNames);
    }
}
