using System;

namespace Analytics.Events.FVC
{
    public class GoldPackShowWizardFromCustomWatermarkEvent : IEvent, IWizardSessionId
    {
        public GoldPackShowWizardFromCustomWatermarkEvent(Guid wiazarSessionId)
        {
            WizardSessionId = wiazarSessionId;
        }

        public Guid WizardSessionId { get; }
    }
}
