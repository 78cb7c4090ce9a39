/*
 * Stores when the offer was last shown; null means no display has been recorded, and
 * SetLastDisplayTime takes no value, so the implementation supplies the time.
 */
using System;

namespace ProductUpdater.Model
{
    public interface ILastDisplayTimeInfoProvider
    {
        DateTime? GetLastDisplayTime();
        void SetLastDisplayTime();
    }
}
