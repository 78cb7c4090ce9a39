/*
 * Single operation that orders the unsubscribe offer; UnsubscribeOffer calls it when the user
 * accepts.
 */
namespace ProductUpdater.Services
{
    public interface IKiosk
    {
        void OrderUnsubscribeOffer();
    }
}
