/*
 * Field-less IEvent; instances differ from one another only by reference.
 */
namespace Analytics.Events.FVC
{
    public class GiraffeMp3PackPayPalClickEvent : IEvent
    {
        public GiraffeMp3PackPayPalClickEvent()
        {
        }
    }
}
