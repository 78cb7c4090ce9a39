/*
 * IEvent exposing via IWizardSessionId a wizard session Guid that is set once in the constructor
 * and never validated.
 */
using System;

namespace Analytics.Events.FVC
{
    public class MegaPackFastSpringUnlimitedClickEvent : IEvent, IWizardSessionId
    {
        public MegaPackFastSpringUnlimitedClickEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
