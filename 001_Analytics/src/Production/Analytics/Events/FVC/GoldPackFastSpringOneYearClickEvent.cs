/*
 * Hands the custom-watermark flag to CustomWatermarkTaggedEvent and adds nothing else.
 */
namespace Analytics.Events.FVC
{
    public class GoldPackFastSpringOneYearClickEvent : CustomWatermarkTaggedEvent
    {
        public GoldPackFastSpringOneYearClickEvent(bool isCustomWatermark) : base(isCustomWatermark)
        {
        }
    }
}
