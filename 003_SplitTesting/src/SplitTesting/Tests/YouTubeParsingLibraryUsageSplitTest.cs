/*
 * Enabled/Disabled test matched remotely by "YouTubeParsingLibraryUsage" and stored under
 * "youTubeParsingLibraryUsage"; with no matching remote weights, each group gets weight 1.
 */
using System.Collections.Generic;
using SplitTesting;

namespace SplitTesting.Tests
{
    public class YouTubeParsingLibraryUsageSplitTest : ISplitTest
    {
        public SplitTestGroup CurrentGroup { get; private set; }
        public string Identifier { get; } = "YouTubeParsingLibraryUsage";
        public string StorageKey { get; } = "youTubeParsingLibraryUsage";
        public string PaymentParametersIdentifier { get; } = "YouTubeParsingLibraryUsage";

        /// <summary>
        /// Must hold the same instances as the Groups fields, because equality is by reference.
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
            /// The field names equal the group names, which AddSplitTest verifies.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
