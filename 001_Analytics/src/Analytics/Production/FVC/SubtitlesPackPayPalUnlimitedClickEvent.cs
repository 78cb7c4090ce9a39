/*
 * Marker IEvent with no properties to read.
 */
namespace Analytics.Events.FVC
{
    public class SubtitlesPackPayPalUnlimitedClickEvent : IEvent
    {
        public SubtitlesPackPayPalUnlimitedClickEvent()
        {
        }
    }
}
