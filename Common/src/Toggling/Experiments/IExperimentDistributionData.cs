/*
 * An experiment's name, a forced variant name and its variant models.
 */
using System.Collections.Generic;

namespace Toggling.Experiments
{
    public interface IExperimentDistributionData<T>
    {
        string Name { get; }
        string ForcedVariantName { get; }
        IEnumerable<T> VariantModels { get; }
    }
}
