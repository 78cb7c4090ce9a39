/*
 * IEvent tagged through IWizardSessionId with a Guid fixed at construction; Guid.Empty is accepted
 * unchanged.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeGoldPackShowFormEvent : IEvent, IWizardSessionId
    {
        public GiraffeGoldPackShowFormEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
