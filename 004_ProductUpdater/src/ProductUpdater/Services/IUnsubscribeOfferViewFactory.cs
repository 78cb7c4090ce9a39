/*
 * Creates the offer view; UnsubscribeOffer then sets its DataContext and shows it.
 */
using ProductUpdater.Views;

namespace ProductUpdater.Services
{
    public interface IUnsubscribeOfferViewFactory
    {
        IView CreateOfferView();
    }
}
