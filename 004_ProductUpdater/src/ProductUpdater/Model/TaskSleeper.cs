/*
 * ISleeper backed by Task.Delay, giving a non-blocking wait that callers await.
 */
using System;
using System.Threading.Tasks;

namespace ProductUpdater.Model
{
    public class TaskSleeper : ISleeper
    {
        public Task Sleep(TimeSpan timeSpan) => Task.Delay(timeSpan);
    }
}
