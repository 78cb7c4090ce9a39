/*
 * Wizard-session-tagged IEvent: the constructor stores the Guid, and the getter-only property
 * keeps it fixed for the instance's life.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeRemoveBrandingPackShowFormEvent : IEvent, IWizardSessionId
    {
        public GiraffeRemoveBrandingPackShowFormEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
