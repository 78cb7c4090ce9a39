/*
 * IEvent that stores no fields; its type is the whole message.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeSubtitlesPackPayPalClickEvent : IEvent
    {
        public GiraffeSubtitlesPackPayPalClickEvent()
        {
        }
    }
}
