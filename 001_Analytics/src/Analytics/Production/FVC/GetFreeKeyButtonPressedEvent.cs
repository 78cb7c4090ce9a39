/*
 * IEvent carrying a key string, stored as given; null is accepted unchanged.
 */
namespace Analytics.Events.FVC
{
    public class GetFreeKeyButtonPressedEvent : IEvent
    {
        public GetFreeKeyButtonPressedEvent(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
