/*
 * Data-less IEvent; nothing but its type distinguishes instances.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeSubtitlesPackFastSpringClickEvent :IEvent
    {
        public GiraffeSubtitlesPackFastSpringClickEvent()
        {
        }
    }
}
