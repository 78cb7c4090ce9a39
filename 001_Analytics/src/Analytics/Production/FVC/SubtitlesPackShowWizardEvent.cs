/*
 * IEvent exposing a read-only wizard session Guid through IWizardSessionId, taken unchecked.
 */
using System;

namespace Analytics.Events.FVC
{
    public class SubtitlesPackShowWizardEvent : IEvent, IWizardSessionId
    {
        public SubtitlesPackShowWizardEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
