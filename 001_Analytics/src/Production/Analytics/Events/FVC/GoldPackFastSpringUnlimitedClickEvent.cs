/*
 * Forwards the custom-watermark flag to its base class; it declares no members of its own.
 */
namespace Analytics.Events.FVC
{
    public class GoldPackFastSpringUnlimitedClickEvent : CustomWatermarkTaggedEvent
    {
        public GoldPackFastSpringUnlimitedClickEvent(bool isCustomWatermark) : base(isCustomWatermark)
        {
        }
    }
}
