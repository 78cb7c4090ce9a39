/*
 * IEvent exposing a wizard session Guid via IWizardSessionId; the id is set once and never
 * changes.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeMp3PackShowFormEvent : IEvent, IWizardSessionId
    {
        public GiraffeMp3PackShowFormEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
