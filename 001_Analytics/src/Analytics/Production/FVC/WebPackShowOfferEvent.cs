/*
 * IEvent exposing an immutable wizard session Guid through IWizardSessionId; no checks are made.
 */
using System;

namespace Analytics.Events.FVC
{
    public class WebPackShowOfferEvent : IEvent, IWizardSessionId
    {
        public WebPackShowOfferEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
