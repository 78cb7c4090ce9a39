/*
 * Supplies the local wall-clock time that NotifierProvider compares against notification times.
 */
using System;

namespace ProductUpdater.Services.NotificationDispatchers
{
    public class CurrentTimeProvider : ICurrentTimeProvider
    {
        public DateTime GetCurrentDateTime() => DateTime.Now;
    }
}
