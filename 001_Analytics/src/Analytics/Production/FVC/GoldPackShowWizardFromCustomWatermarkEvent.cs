/*
 * IEvent carrying a wizard session Guid via IWizardSessionId, fixed at construction and accepted
 * without any checks.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GoldPackShowWizardFromCustomWatermarkEvent : IEvent, IWizardSessionId
    {
        public GoldPackShowWizardFromCustomWatermarkEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
