/*
 * Returns when a key was last activated, or null if none is recorded; UnsubscribeOffer compares
 * this with the last display time.
 */
using System;

namespace ProductUpdater.Model
{
    public interface ILastKeyActivationInfoProvider
    {
        DateTime? GetLastKeyActivationTime();
    }
}
