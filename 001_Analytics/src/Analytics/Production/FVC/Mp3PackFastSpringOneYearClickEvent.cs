/*
 * Empty IEvent; only its type carries any information.
 */
namespace Analytics.Events.FVC
{
    public class Mp3PackFastSpringOneYearClickEvent : IEvent
    {
        public Mp3PackFastSpringOneYearClickEvent()
        { }
    }
}
