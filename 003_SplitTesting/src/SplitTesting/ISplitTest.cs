/*
 * Contract for one split test: its identifier strings, its possible groups, and the group given to
 * Init.
 */
using System.Collections.Generic;

namespace SplitTesting
{
    public interface ISplitTest
    {
        void Init(SplitTestGroup currentGroup);
        
        string Identifier { get; }
        string StorageKey { get; }
        string PaymentParametersIdentifier { get; }
        
        SplitTestGroup CurrentGroup { get; }
        
        IEnumerable<SplitTestGroup> TestGroups { get; }
    }
}
