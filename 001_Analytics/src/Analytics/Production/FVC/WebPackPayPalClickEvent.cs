/*
 * IEvent carrying a wizard session Guid and an offer type string, both read-only and accepted as
 * given, null included.
 */
using System;

namespace Analytics.Events.FVC
{
    public class WebPackPayPalClickEvent : IEvent, IWizardSessionId
    {
        public WebPackPayPalClickEvent(Guid wizardSessionId, string offerType)
        {
            WizardSessionId = wizardSessionId;
            OfferType = offerType;
        }

        public Guid WizardSessionId { get; }
        public string OfferType { get; }
    }
}
