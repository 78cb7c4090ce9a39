/*
 * Runs an action through a dispatcher; UnsubscribeOffer passes ShowOffer to it instead of calling
 * it directly.
 */
using System;

namespace ProductUpdater.Tools
{
    public interface IThreadDispatcher
    {
        void Invoke(Action action);
    }
}
