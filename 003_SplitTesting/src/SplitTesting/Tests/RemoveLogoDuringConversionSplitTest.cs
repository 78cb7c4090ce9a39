/*
 * Test with an Enabled and a Disabled group, matched remotely by "RemoveLogoDuringConversion" and
 * stored under "removeLogoDuringConversion"; both groups get weight 1 when nothing remote matches.
 */
using System.Collections.Generic;
using SplitTesting;

namespace SplitTesting.Tests
{
    public class RemoveLogoDuringConversionSplitTest : ISplitTest
    {
        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public SplitTestGroup CurrentGroup { get; private set; }
        public string Identifier { get; } = "RemoveLogoDuringConversion";
        public string StorageKey { get; } = "removeLogoDuringConversion";
        public string PaymentParametersIdentifier { get; } = "RemoveLogoDuringConversion";

        /// <summary>
        /// Lists the exact Groups instances, since the service compares groups by reference.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
        {
            Groups.Enabled,
            Groups.Disabled,
        };

        public class Groups
        {
            /// <summary>
            /// Each field name matches its GroupName, as checked at registration.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
