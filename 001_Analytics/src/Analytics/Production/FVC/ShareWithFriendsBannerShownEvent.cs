/*
 * Marker IEvent with no fields; only its type matters.
 */
namespace Analytics.Events.FVC
{
    public class ShareWithFriendsBannerShownEvent : IEvent
    {
        public ShareWithFriendsBannerShownEvent()
        {
        }
    }
}
