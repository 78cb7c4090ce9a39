/*
 * IEvent with no state; instances are told apart solely by type.
 */
namespace Analytics.Events.FVC
{
    public class Mp3PackFastSpringUnlimitedClickEvent : IEvent
    {
        public Mp3PackFastSpringUnlimitedClickEvent()
        {}
    }
}
