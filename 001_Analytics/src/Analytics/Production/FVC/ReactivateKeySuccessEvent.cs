/*
 * IEvent without properties; nothing but its type is recorded.
 */
namespace Analytics.Events.FVC
{
    public class ReactivateKeySuccessEvent : IEvent
    {
        public ReactivateKeySuccessEvent()
        {
        }
    }
}
