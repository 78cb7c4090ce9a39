/*
 * Empty IEvent; it has no fields, so only its type matters.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeGoldPackFastSpringClickEvent : IEvent
    {
        public GiraffeGoldPackFastSpringClickEvent()
        {
        }
    }
}
