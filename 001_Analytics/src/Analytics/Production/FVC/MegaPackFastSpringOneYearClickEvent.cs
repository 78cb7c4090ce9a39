/*
 * IEvent carrying a read-only wizard session Guid through IWizardSessionId, stored exactly as
 * passed in.
 */
using System;

namespace Analytics.Events.FVC
{
    public class MegaPackFastSpringOneYearClickEvent : IEvent, IWizardSessionId
    {
        public MegaPackFastSpringOneYearClickEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
