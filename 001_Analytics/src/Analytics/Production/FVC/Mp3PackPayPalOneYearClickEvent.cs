/*
 * Marker IEvent holding no values of any kind.
 */
namespace Analytics.Events.FVC
{
    public class Mp3PackPayPalOneYearClickEvent : IEvent
    {
        public Mp3PackPayPalOneYearClickEvent()
        {
        }
    }
}
