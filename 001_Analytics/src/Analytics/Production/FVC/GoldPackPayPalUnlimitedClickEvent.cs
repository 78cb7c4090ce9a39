/*
 * Forwards the custom-watermark flag to CustomWatermarkTaggedEvent; it declares no extra members.
 */
namespace Analytics.Events.FVC
{
    public class GoldPackPayPalUnlimitedClickEvent : CustomWatermarkTaggedEvent
    {
        public GoldPackPayPalUnlimitedClickEvent(bool isCustomWatermark) : base(isCustomWatermark)
        {
        }
    }
}
