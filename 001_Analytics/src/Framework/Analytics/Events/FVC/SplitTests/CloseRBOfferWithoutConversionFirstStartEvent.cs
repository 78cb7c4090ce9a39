/*
 * IEvent carrying the SplitTestGroup passed in, stored as given and read-only afterwards.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests
{
    public class CloseRBOfferWithoutConversionFirstStartEvent : IEvent
    {
        public CloseRBOfferWithoutConversionFirstStartEvent(SplitTestGroup group)
        {
            Group = group;
        }

        public SplitTestGroup Group { get; }
    }
}
