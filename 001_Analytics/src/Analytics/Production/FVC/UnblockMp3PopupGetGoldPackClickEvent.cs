/*
 * IEvent with no stored values; only its class distinguishes it.
 */
namespace Analytics.Events.FVC
{
    public class UnblockMp3PopupGetGoldPackClickEvent : IEvent
    {
        public UnblockMp3PopupGetGoldPackClickEvent()
        {
        }
    }
}
