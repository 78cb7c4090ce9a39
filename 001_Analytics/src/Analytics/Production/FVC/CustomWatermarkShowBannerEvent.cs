/*
 * Data-free IEvent; only its type tells it apart from other events.
 */
namespace Analytics.Events.FVC
{
    public class CustomWatermarkShowBannerEvent : IEvent
    {
        public CustomWatermarkShowBannerEvent()
        {
        }
    }
}
