/*
 * Returns prices as a single string; the format is up to the implementation.
 */
using ProductUpdater.Services;

namespace ProductUpdater
{
    public interface IRemotePricesGetter
    {
        string GetPrices();
    }
}
