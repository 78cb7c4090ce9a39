/*
 * IEvent tagged with an immutable wizard session Guid via IWizardSessionId; no validation is done.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GoldPackShowWizardEvent : IEvent, IWizardSessionId
    {
        public GoldPackShowWizardEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
