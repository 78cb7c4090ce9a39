// Stand-in for the SharpRaven package: the event as Sentry's store endpoint takes it.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SharpRaven.Data
{
    public class JsonPacket
    {
        public JsonPacket(SentryEvent @event, IDictionary<string, string> tags, string release)
        {
            var exception = @event.Exception;
            Message = exception?.Message;
            // Only the outermost exception is sent, with its stack trace as one unparsed string;
            // SharpRaven also lists inner exceptions and sends parsed stack frames.
            Exception = exception == null ? null : new { values = new[] { new { type = exception.GetType().FullName, value = exception.Message, stacktrace = exception.StackTrace } } };
            Tags = new Dictionary<string, string>(tags);
            Release = release;
        }

        [JsonProperty("event_id")]
        public string EventId { get; } = Guid.NewGuid().ToString("N");

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; } = DateTime.UtcNow;

        [JsonProperty("platform")]
        public string Platform { get; } = "csharp";

        [JsonProperty("level")]
        public string Level { get; } = "error";

        [JsonProperty("message")]
        public string Message { get; }

        [JsonProperty("exception")]
        public object Exception { get; }

        [JsonProperty("tags")]
        public IDictionary<string, string> Tags { get; }

        [JsonProperty("release")]
        public string Release { get; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; } = Environment.MachineName;

        [JsonProperty("user")]
        public SentryUser User { get; set; }
    }
}
