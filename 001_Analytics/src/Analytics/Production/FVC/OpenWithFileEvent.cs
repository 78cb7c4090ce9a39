/*
 * IEvent holding an untyped media description, stored as given with no type or null check.
 */
namespace Analytics.Events.FVC
{
    public class OpenWithFileEvent : IEvent
    {
        public OpenWithFileEvent(object mediaDescription)
        {
            MediaDescription = mediaDescription;
        }

        public object MediaDescription { get; }
    }
}
