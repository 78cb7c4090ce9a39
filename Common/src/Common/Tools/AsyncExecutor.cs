/*
 * Runs each action on the thread pool without waiting; the task is dropped, so its exceptions are
 * not observed here.
 */
using System;
using System.Threading.Tasks;

namespace Common.Tools
{
    public class AsyncExecutor : IExecutor
    {
        public void Execute(Action action)
        {
            Task.Run(action);
        }
    }
}
