/*
 * IEvent carrying one wizard session Guid, read-only and exposed through IWizardSessionId.
 */
using System;

namespace Analytics.Events.FVC
{
    public class MegaPackShowWizardEvent : IEvent, IWizardSessionId
    {
        public MegaPackShowWizardEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
