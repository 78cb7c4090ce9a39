/*
 * Marker IEvent with no fields; its type is the signal.
 */
namespace Analytics.Events.FVC
{
    public class WebPackPopupShowEvent : IEvent
    {
        public WebPackPopupShowEvent()
        {
        }
    }
}
