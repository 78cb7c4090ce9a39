/*
 * Events of the downloader's remove-branding attention popup: showing it, its two button clicks,
 * and a pay choice. Only the pay choice carries data, its payment information and payment system
 * strings.
 */
namespace Analytics.Events.FVD.FvdRemoveBrandingAttentionPopup
{
    public class FvdRemoveBrandingAttentionPopupShowEvent : IEvent
    {
    }

    public class FvdRemoveBrandingAttentionPopupDownloadWithoutLogoClickEvent : IEvent
    {
    }

    public class FvdRemoveBrandingAttentionPopupContinueWithLogoClickEvent : IEvent
    {
    }

    public class FvdRemoveBrandingAttentionPopupPaySelectedEvent : IEvent
    {
        public FvdRemoveBrandingAttentionPopupPaySelectedEvent(string paymentInformation, string paymentSystem)
        {
            PaymentInformation = paymentInformation;
            PaymentSystem = paymentSystem;
        }

        public string PaymentInformation { get; }
        public string PaymentSystem { get; }
    }
}
