/*
 * IEvent with one read-only wizard session Guid, exposed through IWizardSessionId and stored
 * unchecked.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GoldPackShowWizardFromDvdEvent : IEvent, IWizardSessionId
    {
        public GoldPackShowWizardFromDvdEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
