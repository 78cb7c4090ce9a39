/*
 * Holds the updater's tunable settings, filled from a JSON string over built-in defaults. Empty or
 * whitespace JSON leaves every default in place. JSON errors are swallowed, so properties read
 * before the error may already be set.
 */
using Newtonsoft.Json;

namespace ProductUpdater
{
    /// <summary>
    /// The updater's remote settings, with defaults wherever the JSON is silent.
    /// No property may be null or a string: App.ShowState walks them all.
    /// </summary>
    public class Settings
    {
        public Settings(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return;

            try
            {
                // Ignoring nulls keeps a default when the JSON gives null. Existing nested objects
                // are populated in place, so {"UnsubscribeOffer":{"MaximumNumberOfDisplay":5}}
                // still keeps DelayBeforeFirstDisplayInMinutes at 10.
                JsonConvert.PopulateObject(json, this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            }
            catch (JsonException)
            {
            }
        }

        public PushNotificationsSettings PushNotifications { get; set; } = new PushNotificationsSettings();

        public FakeUpdateTraySettings FakeUpdateTray { get; set; } = new FakeUpdateTraySettings();

        public RealUpdateTraySettings RealUpdateTray { get; set; } = new RealUpdateTraySettings();

        public UnsubscribeOfferSettings UnsubscribeOffer { get; set; } = new UnsubscribeOfferSettings();

        public class PushNotificationsSettings
        {
            public bool IsEnabled { get; set; }
            public int RetryTimeoutInMinutes { get; set; } = 30;
            public int LongPollingTimeoutInMinutes { get; set; } = 35;
        }

        public class FakeUpdateTraySettings
        {
            public int FakeUpdateTrayTimeShownInSec { get; set; } = 30;
        }

        public class RealUpdateTraySettings
        {
            /// <summary>
            /// A double, so fractional cycles such as 0.5 for half an hour are allowed.
            /// </summary>
            public double CycleIntervalInHours { get; set; } = 24;
        }

        public class UnsubscribeOfferSettings
        {
            public int MaximumNumberOfDisplay { get; set; } = 3;
            public int DelayBeforeFirstDisplayInMinutes { get; set; } = 10;
        }
    }
}
