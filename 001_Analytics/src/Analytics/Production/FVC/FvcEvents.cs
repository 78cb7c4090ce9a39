/*
 * Event types for the converter. Each is an immutable data holder whose read-only properties, set
 * in the constructor, carry the event's details. Most carry none, so the type alone identifies
 * what happened.
 */
namespace Analytics.Events.FVC
{
    public class CommonActivationWindowClosedEvent : IEvent
    {
        /// <summary>
        /// applicationShortName may be omitted, which leaves the property null.
        /// </summary>
        public CommonActivationWindowClosedEvent(string applicationShortName = null)
        {
            ApplicationShortName = applicationShortName;
        }

        public string ApplicationShortName { get; }
    }

    public class PaymentUrlRequestErrorEvent : IEvent
    {
        public PaymentUrlRequestErrorEvent(string error)
        {
            Error = error;
        }

        public string Error { get; }
    }

    public class CloseRemoveBrandingPopupEvent : IEvent
    {
    }

    public class ClickRemoveBrandingOnRemoveBrandingPopupEvent : IEvent
    {
    }

    public class ClickContinueOnRemoveBrandingPopupEvent : IEvent
    {
    }

    public class RemoveBrandingOutputConvertClickedEvent : IEvent
    {
    }

    public class RemoveBrandingOutputFormShownEvent : IEvent
    {
    }

    public class GoldPackBannerShowEvent : IEvent
    {
    }

    public class GoldPackBannerInstallClickedEvent : IEvent
    {
    }

    public class DonateClickedEvent : IEvent
    {
    }

    public class StripeShoppingCartShowEvent : IEvent
    {
        /// <summary>
        /// The two shopping-cart events carry the same Product field and differ only in type: one
        /// for the cart being shown, one for a click on it.
        /// </summary>
        public StripeShoppingCartShowEvent(string product)
        {
            Product = product;
        }

        public string Product { get; }
    }

    public class StripeShoppingCartClickEvent : IEvent
    {
        public StripeShoppingCartClickEvent(string product)
        {
            Product = product;
        }

        public string Product { get; }
    }
}
