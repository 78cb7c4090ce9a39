/*
 * IEvent without data; creating an instance records nothing beyond its type.
 */
namespace Analytics.Events.FVC
{
    public class FeedbackBannerClosedEvent : IEvent
    {
        public FeedbackBannerClosedEvent()
        {
        }
    }
}
