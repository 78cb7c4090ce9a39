/*
 * IEvent carrying an optional application short name.
 */
namespace Analytics.Events.FVC
{
    public class ToolbarActivateKeyButtonClickedEvent : IEvent
    {
        /// <summary>
        /// Called without an argument, the short name stays null.
        /// </summary>
        public ToolbarActivateKeyButtonClickedEvent(string applicationShortName = null)
        {
            ApplicationShortName = applicationShortName;
        }

        public string ApplicationShortName { get; }
    }
}
