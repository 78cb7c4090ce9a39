/*
 * Data-less marker IEvent with nothing to read.
 */
namespace Analytics.Events.FVC
{
    public class UnblockMp3PopupShowEvent : IEvent
    {
        public UnblockMp3PopupShowEvent()
        {
        }
    }
}
