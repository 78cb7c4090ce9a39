/*
 * Lets an event expose the time it was created.
 */
using System;

namespace Analytics.Events.FVC
{
    public interface IEventWithCreationDateTime
    {
        DateTime CreationDateTime { get; }
    }
}
