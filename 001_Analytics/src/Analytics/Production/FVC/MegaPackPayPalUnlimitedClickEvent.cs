/*
 * IEvent tagged with a wizard session Guid via IWizardSessionId; the value is fixed and stored
 * without checks.
 */
using System;

namespace Analytics.Events.FVC
{
    public class MegaPackPayPalUnlimitedClickEvent : IEvent, IWizardSessionId
    {
        public MegaPackPayPalUnlimitedClickEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
