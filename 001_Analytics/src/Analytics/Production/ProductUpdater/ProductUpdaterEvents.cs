/*
 * Events raised by the product updater, each set once through its constructor. The three
 * push-notification types share the same Id and Variant pair. Only their type tells a show, a
 * click or a close apart.
 */
namespace Analytics.Events.ProductUpdater
{
    public class CustomProductUpdaterEvent : IEvent
    {
        /// <summary>
        /// Category and action are free strings, letting a caller report an occurrence that has no
        /// dedicated type.
        /// </summary>
        public CustomProductUpdaterEvent(string category, string action)
        {
            Category = category;
            Action = action;
        }

        public string Category { get; }
        public string Action { get; }
    }

    public class ShowPushOfferEvent : IEvent
    {
    }

    public class ClickOnPushOfferEvent : IEvent
    {
    }

    public class CloseByCrossPushOfferEvent : IEvent
    {
    }

    public class PushNotificationShow : IEvent
    {
        public PushNotificationShow(string id, string variant)
        {
            Id = id;
            Variant = variant;
        }

        public string Id { get; }
        public string Variant { get; }
    }

    public class PushNotificationClick : IEvent
    {
        public PushNotificationClick(string id, string variant)
        {
            Id = id;
            Variant = variant;
        }

        public string Id { get; }
        public string Variant { get; }
    }

    public class PushNotificationClose : IEvent
    {
        public PushNotificationClose(string id, string variant)
        {
            Id = id;
            Variant = variant;
        }

        public string Id { get; }
        public string Variant { get; }
    }

    public class SiteIdMappedEvent : IEvent
    {
        /// <summary>
        /// Only a success flag is recorded; no failure detail is kept.
        /// </summary>
        public SiteIdMappedEvent(bool success)
        {
            Success = success;
        }

        public bool Success { get; }
    }
}
