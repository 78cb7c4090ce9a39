/*
 * Test with an Enabled and a Disabled group, matched remotely by "CloseRBOfferWithoutConversion"
 * and stored under "closeRBOfferWithoutConversion"; each group gets weight 1 when nothing remote
 * matches.
 */
using System.Collections.Generic;

namespace SplitTesting.Tests
{
    public class CloseRBOfferWithoutConversionTest : ISplitTest
    {
        public string Identifier { get; } = "CloseRBOfferWithoutConversion";
        public string StorageKey { get; } = "closeRBOfferWithoutConversion";
        public string PaymentParametersIdentifier { get; } = "CloseRBOfferWithoutConversion";
        
        public SplitTestGroup CurrentGroup { get; private set; }
        
        /// <summary>
        /// Holds the Groups instances themselves, which Initialize checks by reference.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
        {
            Groups.Enabled,
            Groups.Disabled,
        };
        
        public void Init(SplitTestGroup currentGroup) => CurrentGroup = currentGroup;
        
        public class Groups
        {
            /// <summary>
            /// Each field name matches its GroupName, as AddSplitTest checks.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
