/*
 * IEvent pairing a wizard session Guid, exposed via IWizardSessionId, with an offer type string;
 * both are set once and left unvalidated.
 */
using System;

namespace Analytics.Events.FVC
{
    public class WebPackFastspringClickEvent : IEvent, IWizardSessionId
    {
        public WebPackFastspringClickEvent(Guid wizardSessionId, string offerType)
        {
            WizardSessionId = wizardSessionId;
            OfferType = offerType;
        }

        public Guid WizardSessionId { get; }
        public string OfferType { get; }
    }
}
