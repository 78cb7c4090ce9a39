/*
 * Enabled/Disabled test matched remotely by "FastSpringReturn" and stored under
 * "fastSpringReturn". Unlike a test with no default weights, it supplies its own weights for rolls
 * when no remote variants match.
 */
using System.Collections.Generic;
using SplitTesting;

namespace SplitTesting.Tests
{
    public class FastSpringReturnSplitTest : ISplitTest, IDefaultDistribution
    {
        public SplitTestGroup CurrentGroup { get; private set; }

        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "FastSpringReturn";
        public string StorageKey { get; } = "fastSpringReturn";
        public string PaymentParametersIdentifier { get; } = "FastSpringReturn";

        /// <summary>
        /// Must contain the same instances as the Groups fields, because group comparison is by
        /// reference.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
                                                                 {
                                                                     Groups.Enabled,
                                                                     Groups.Disabled,
                                                                 };

        /// <summary>
        /// Used only when the remote data yields no matching variants: Enabled gets weight 1 and
        /// Disabled gets weight 0, so a roll gives Disabled no weight. The keys are the same Groups
        /// instances, because the dictionary looks them up by reference equality.
        /// </summary>
        public Dictionary<SplitTestGroup, int> DefaultDistribution { get; } = new Dictionary<SplitTestGroup, int>()
                                                                              {
                                                                                  { Groups.Enabled, 1 },
                                                                                  { Groups.Disabled, 0 },
                                                                              };

        public class Groups
        {
            /// <summary>
            /// The field names match the group names, as AddSplitTest requires.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
