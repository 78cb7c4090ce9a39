/*
 * Asynchronous delay as a Task; UnsubscribeOffer chains its next offer display onto it.
 */
using System;
using System.Threading.Tasks;

namespace ProductUpdater.Model
{
    public interface ISleeper
    {
        Task Sleep(TimeSpan timeSpan);
    }
}
