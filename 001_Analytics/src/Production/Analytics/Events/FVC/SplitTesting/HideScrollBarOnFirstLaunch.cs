/*
 * Outer class that only groups a nested IEvent, which records the SplitTestGroup given at
 * construction.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests
{
	public class HideScrollBarOnFirstLaunch
	{
        public class FirstStartEvent : IEvent
        {
            public FirstStartEvent(SplitTestGroup group)
            {
                Group = group;
            }

            public SplitTestGroup Group { get; }
        }
    }
}
