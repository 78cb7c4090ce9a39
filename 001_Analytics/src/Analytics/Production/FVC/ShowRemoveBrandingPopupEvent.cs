/*
 * IEvent carrying a format string, stored unchanged with no validation.
 */
namespace Analytics.Events.FVC
{
    public class ShowRemoveBrandingPopupEvent : IEvent
    {
        public ShowRemoveBrandingPopupEvent(string format)
        {
            Format = format;
        }

        public string Format { get; }
    }
}
