/*
 * Two-group test, Enabled and Disabled, matched remotely by "AdvancedCrossSale" and stored under
 * "advancedCrossSale"; without remote weights, each group gets weight 1.
 */
using System.Collections.Generic;
using SplitTesting;

namespace SplitTesting.Tests
{
    public class AdvancedCrossSaleSplitTest : ISplitTest
    {
        public string Identifier { get; } = "AdvancedCrossSale";
        public string StorageKey { get; } = "advancedCrossSale";
        public string PaymentParametersIdentifier { get; } = "AdvancedCrossSale";
        
        public SplitTestGroup CurrentGroup { get; private set; }
        
        /// <summary>
        /// Must list the same instances as the Groups fields, because the service compares groups
        /// by reference.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
        {
            Groups.Enabled,
            Groups.Disabled,
        };
        
        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }
        
        public class Groups
        {
            /// <summary>
            /// Each field name equals its group name, which registration requires.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
