/*
 * Empty IEvent; the type alone conveys what happened.
 */
namespace Analytics.Events.FVC
{
    public class UnblockMp3PopupCloseEvent : IEvent
    {
        public UnblockMp3PopupCloseEvent()
        {
        }
    }
}
