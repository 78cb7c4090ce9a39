/*
 * Field-less IEvent; nothing is stored on it.
 */
namespace Analytics.Events.FVC
{
    public class SubtitlesPackPayPalOneYearClickEvent : IEvent
    {
        public SubtitlesPackPayPalOneYearClickEvent()
        {
        }
    }
}
