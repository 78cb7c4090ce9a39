/*
 * Supplies the current date and time through an interface instead of a direct clock read.
 */
using System;

namespace ProductUpdater.Services.NotificationDispatchers
{
    public interface ICurrentTimeProvider
    {
        DateTime GetCurrentDateTime();
    }
}
