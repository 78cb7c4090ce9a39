/*
 * IEvent exposing a read-only wizard session Guid through IWizardSessionId; the value is not
 * checked.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeWebPackShowFormEvent : IEvent, IWizardSessionId
    {
        public GiraffeWebPackShowFormEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get;  }
    }
}
