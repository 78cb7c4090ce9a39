/*
 * Opens a payment link inside the application, given its pack, offer type and product.
 */
using Common.Monetization;
using Common.Tools;

namespace Monetization.Payments
{
    public interface IInAppOpener
    {
        void OpenInApp(string paymentLink, PackType packType, OfferType offerType, Products offerProduct);
    }
}
