/*
 * IEvent with no payload; only the type identifies it.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeSpeedPackShowFormEvent : IEvent
    {
        public GiraffeSpeedPackShowFormEvent()
        {
        }
    }
}
