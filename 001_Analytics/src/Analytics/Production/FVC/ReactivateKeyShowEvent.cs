/*
 * Data-less marker IEvent; the class name alone identifies it.
 */
namespace Analytics.Events.FVC
{
    public class ReactivateKeyShowEvent : IEvent
    {
        public ReactivateKeyShowEvent()
        {
        }
    }
}
