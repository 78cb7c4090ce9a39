/*
 * IEvent with no members beyond its constructor; the type is the signal.
 */
namespace Analytics.Events.FVC
{
    public class SubtitlesPackFastSpringUnlimitedClickEvent : IEvent
    {
        public SubtitlesPackFastSpringUnlimitedClickEvent()
        {
        }
    }
}
