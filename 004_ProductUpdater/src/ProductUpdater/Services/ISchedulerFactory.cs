/*
 * Creates a scheduler for the given action and the given time interval.
 */
using System;
using ProductUpdater.Tools;

namespace ProductUpdater.Services
{
    public interface ISchedulerFactory
    {
        IScheduler CreateSchedulerFor(Action action, TimeSpan interval);
    }
}
