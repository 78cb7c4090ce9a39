/*
 * IEvent that exposes an immutable wizard session Guid through IWizardSessionId; the id is stored
 * as given.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GoldPackShowWizardFromConversionEvent : IEvent, IWizardSessionId
    {
        public GoldPackShowWizardFromConversionEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
