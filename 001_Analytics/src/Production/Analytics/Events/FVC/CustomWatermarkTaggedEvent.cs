/*
 * Base for converter events that record whether a custom watermark was used, fixed at
 * construction.
 */
namespace Analytics.Events.FVC
{
    public abstract class CustomWatermarkTaggedEvent : IEvent
    {
        protected CustomWatermarkTaggedEvent(bool isCustomWatermark)
        {
            IsCustomWatermark = isCustomWatermark;
        }

        public bool IsCustomWatermark { get; }
    }
}
