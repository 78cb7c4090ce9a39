/*
 * Sends one event and returns a Boolean result.
 */
using System;

namespace Analytics
{
    public interface IAnalyticsSender
    {
        Boolean Send(IEvent @event);
    }
}
