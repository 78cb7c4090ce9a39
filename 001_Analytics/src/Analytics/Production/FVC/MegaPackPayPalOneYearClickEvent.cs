/*
 * IEvent holding an immutable wizard session Guid, exposed as IWizardSessionId and taken as given.
 */
using System;

namespace Analytics.Events.FVC
{
    public class MegaPackPayPalOneYearClickEvent : IEvent, IWizardSessionId
    {
        public MegaPackPayPalOneYearClickEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
