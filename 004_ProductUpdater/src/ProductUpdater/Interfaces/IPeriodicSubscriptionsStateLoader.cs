/*
 * Starts and stops a periodic load of subscriptions; each load result arrives through
 * SubscriptionsStateLoaded, and UnsubscribeOffer calls Stop once all are canceled.
 */
using System;
using System.Collections.Generic;
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    public interface IPeriodicSubscriptionsStateLoader
    {
        void Start();
        void Stop();

        event Action<IEnumerable<Subscription>> SubscriptionsStateLoaded;
    }
}
