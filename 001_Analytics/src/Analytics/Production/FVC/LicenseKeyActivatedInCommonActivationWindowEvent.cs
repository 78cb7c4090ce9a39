/*
 * IEvent carrying an optional application short name.
 */
namespace Analytics.Events.FVC
{
    public class LicenseKeyActivatedInCommonActivationWindowEvent : IEvent
    {
        /// <summary>
        /// Omitting the argument leaves ApplicationShortName null.
        /// </summary>
        public LicenseKeyActivatedInCommonActivationWindowEvent(string applicationShortName = null)
        {
            ApplicationShortName = applicationShortName;
        }

        public string ApplicationShortName { get; }
    }
}
