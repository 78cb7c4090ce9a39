/*
 * IEvent carrying an immutable wizard session Guid via IWizardSessionId, stored as given.
 */
using System;

namespace Analytics.Events.FVC
{
    public class SuperSalePackShowOfferEvent : IEvent, IWizardSessionId
    {
        public SuperSalePackShowOfferEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
