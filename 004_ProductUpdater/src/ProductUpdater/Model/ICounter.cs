/*
 * Counter exposing its current Value and raised through Increase; UnsubscribeOffer counts offer
 * displays with it.
 */
namespace ProductUpdater.Model
{
    public interface ICounter
    {
        int Value { get; }

        void Increase();
    }
}
