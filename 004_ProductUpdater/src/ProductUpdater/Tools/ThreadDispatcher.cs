/*
 * Runs an action synchronously on the thread owning the given WPF Dispatcher, blocking the caller
 * until it finishes.
 */
using System;
using System.Windows.Threading;

namespace ProductUpdater.Tools
{
    public class ThreadDispatcher : IThreadDispatcher
    {
        private readonly Dispatcher _dispatcher;

        public ThreadDispatcher(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void Invoke(Action action) => _dispatcher.Invoke(action);
    }
}
