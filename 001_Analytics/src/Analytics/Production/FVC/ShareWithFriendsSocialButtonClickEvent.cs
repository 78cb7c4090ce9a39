/*
 * IEvent carrying a social network name string, stored as given; null is accepted.
 */
namespace Analytics.Events.FVC
{
    public class ShareWithFriendsSocialButtonClickEvent : IEvent
    {
        public ShareWithFriendsSocialButtonClickEvent(string socialNetwork)
        {
            SocialNetwork = socialNetwork;
        }

        public string SocialNetwork { get; }
    }
}
