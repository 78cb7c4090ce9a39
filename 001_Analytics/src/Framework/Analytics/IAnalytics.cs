/*
 * Entry point through which callers hand an event to analytics.
 */
namespace Analytics
{
    public interface IAnalytics
    {
        void HandleEvent(IEvent e);
    }
}
