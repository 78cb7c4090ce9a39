/*
 * Stores a wizard session Guid, exposed as IWizardSessionId, and an offer type string. Both are
 * read-only after construction and taken as given, so an empty Guid or a null string is kept
 * unchanged.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeWebPackPayPalClickEvent : IEvent, IWizardSessionId
    {
        public GiraffeWebPackPayPalClickEvent(Guid wizardSessionId, string offerType)
        {
            WizardSessionId = wizardSessionId;
            OfferType = offerType;
        }

        public Guid WizardSessionId { get; }
        public string OfferType { get; }
    }
}
