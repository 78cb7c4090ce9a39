/*
 * IEvent that carries a wizard session Guid, exposed through IWizardSessionId, together with a
 * free-form offer type string. Both are set once in the constructor, neither is validated, and
 * null is accepted for the offer type.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeWebPackFastspringClickEvent : IEvent, IWizardSessionId
    {
        public GiraffeWebPackFastspringClickEvent(Guid wizardSessionId, string offerType)
        {
            WizardSessionId = wizardSessionId;
            OfferType = offerType;
        }

        public Guid WizardSessionId { get; }
        public string OfferType { get; }
    }
}
