/*
 * IEvent implementing IWizardSessionId; the Guid passed in is kept unchanged, and a default Guid
 * is not rejected.
 */
using System;

namespace Analytics.Events.FVC
{
    public class GiraffeSubtitlesPackShowFormEvent : IEvent, IWizardSessionId
    {
        public GiraffeSubtitlesPackShowFormEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get;  }
    }
}
