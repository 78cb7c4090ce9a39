/*
 * Data-free marker IEvent; instances are identical apart from reference.
 */
namespace Analytics.Events.FVC
{
    public class SubtitlesPackFastSpringOneYearClickEvent : IEvent
    {
        public SubtitlesPackFastSpringOneYearClickEvent()
        {
        }
    }
}
