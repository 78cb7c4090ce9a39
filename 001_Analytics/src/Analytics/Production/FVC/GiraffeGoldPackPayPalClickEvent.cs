/*
 * Marker IEvent carrying no values; consumers can only tell its type.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeGoldPackPayPalClickEvent : IEvent
    {
        public GiraffeGoldPackPayPalClickEvent()
        {
        }
    }
}
