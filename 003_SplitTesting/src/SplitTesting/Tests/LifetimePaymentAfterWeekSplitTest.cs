/*
 * Two-group test matched remotely by "LifetimePaymentAfterWeek" and stored under
 * "lifetimePaymentAfterWeek"; without remote weights, Enabled and Disabled get weight 1 each.
 */
using System.Collections.Generic;

namespace SplitTesting.Tests
{
    public class LifetimePaymentAfterWeekSplitTest : ISplitTest
    {
        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public SplitTestGroup CurrentGroup { get; private set; }
        public string Identifier { get; } = "LifetimePaymentAfterWeek";
        public string StorageKey { get; } = "lifetimePaymentAfterWeek";
        public string PaymentParametersIdentifier { get; } = "LifetimePaymentAfterWeek";

        /// <summary>
        /// Contains the Groups instances themselves, which the service checks by reference.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
        {
            Groups.Enabled,
            Groups.Disabled,
        };

        public class Groups
        {
            /// <summary>
            /// Field names equal the group names, which registration enforces.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
