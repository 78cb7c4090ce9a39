/*
 * IEvent holding no values; only the class identifies it.
 */
namespace Analytics.Events.FVC
{
    public class SubtitlesPackBannerShowEvent : IEvent
    {
        public SubtitlesPackBannerShowEvent()
        {
        }
    }
}
