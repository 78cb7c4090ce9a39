/*
 * Marker IEvent without fields; the type alone is meaningful.
 */
namespace Analytics.Events.FVC
{
    public class LicenseServerStatusInaccessibilityEvent : IEvent
    {
        public LicenseServerStatusInaccessibilityEvent()
        { }
    }
}
