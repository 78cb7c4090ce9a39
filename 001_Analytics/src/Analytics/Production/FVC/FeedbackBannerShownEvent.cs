/*
 * Marker IEvent with no properties; only the type carries meaning.
 */
namespace Analytics.Events.FVC
{
    public class FeedbackBannerShownEvent : IEvent
    {
        public FeedbackBannerShownEvent()
        {
        }
    }
}
