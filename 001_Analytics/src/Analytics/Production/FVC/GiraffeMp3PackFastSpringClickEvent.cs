/*
 * IEvent with no data; the type itself is the whole payload.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeMp3PackFastSpringClickEvent : IEvent
    {
        public GiraffeMp3PackFastSpringClickEvent()
        {
        }
    }
}
