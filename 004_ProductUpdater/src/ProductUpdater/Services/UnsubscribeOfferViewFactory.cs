/*
 * Creates a new UnsubscribeOfferView window each time an offer view is requested.
 */
using ProductUpdater.Views;

namespace ProductUpdater.Services
{
    public class UnsubscribeOfferViewFactory : IUnsubscribeOfferViewFactory
    {
        public IView CreateOfferView() => new UnsubscribeOfferView();
    }
}
