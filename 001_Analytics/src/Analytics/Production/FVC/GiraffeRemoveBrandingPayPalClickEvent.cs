/*
 * Empty marker IEvent; it stores no values at all.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeRemoveBrandingPayPalClickEvent : IEvent
    {
        public GiraffeRemoveBrandingPayPalClickEvent()
        {
        }
    }
}
