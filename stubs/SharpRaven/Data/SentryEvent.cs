// Stand-in for the SharpRaven package: an exception to report.
using System;

namespace SharpRaven.Data
{
    /// <summary>
    /// Holds only the exception, unlike SharpRaven's richer event.
    /// </summary>
    public class SentryEvent
    {
        public SentryEvent(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
