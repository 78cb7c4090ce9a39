/*
 * Empty IEvent; its type is the entire payload.
 */
namespace Analytics.Events.FVC
{
    public class SubtitlesPackBannerInstallClickedEvent : IEvent
    {
        public SubtitlesPackBannerInstallClickedEvent()
        {
        }
    }
}
