/*
 * Lets a split test supply its own group weights for when no remote weights match.
 */
using System.Collections.Generic;

namespace SplitTesting
{
    public interface IDefaultDistribution
    {
        Dictionary<SplitTestGroup, int> DefaultDistribution { get; }
    }
}
