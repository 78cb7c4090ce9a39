/*
 * Passes the custom-watermark flag straight to CustomWatermarkTaggedEvent and adds nothing of its
 * own.
 */
namespace Analytics.Events.FVC
{
    public class GoldPackPayPalOneYearClickEvent : CustomWatermarkTaggedEvent
    {
        public GoldPackPayPalOneYearClickEvent(bool isCustomWatermark) : base(isCustomWatermark)
        {
        }
    }
}
