/*
 * Field-free IEvent whose class is its entire content.
 */
namespace Analytics.Events.FVC
{
    public class Mp3PackPayPalUnlimitedClickEvent : IEvent
    {
        public Mp3PackPayPalUnlimitedClickEvent()
        {
        }
    }
}
