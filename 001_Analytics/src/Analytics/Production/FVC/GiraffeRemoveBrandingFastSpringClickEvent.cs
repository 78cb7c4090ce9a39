/*
 * IEvent carrying nothing; its class name is the only distinguishing trait.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeRemoveBrandingFastSpringClickEvent : IEvent
    {
        public GiraffeRemoveBrandingFastSpringClickEvent()
        {
        }
    }
}
