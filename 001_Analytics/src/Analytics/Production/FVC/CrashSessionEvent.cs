/*
 * Event that holds a crash message cut to at most 100 characters.
 */
using System;

namespace Analytics.Events.FVC
{
    public class CrashSessionEvent : IEvent
    {
        public CrashSessionEvent(string message)
        {
            // A 250-character message keeps its first 100; a null message throws.
            Message = message.Substring(0, Math.Min(message.Length, 100));
        }

        public string Message { get; }
    }
}
