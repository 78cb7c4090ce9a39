/*
 * IEvent keyed by a wizard session Guid, with value equality on that Guid.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class GoldPackShowWizardFromAdsEvent : IEvent, IWizardSessionId
    {
        public GoldPackShowWizardFromAdsEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// True only for an instance of this class or a subclass with an equal WizardSessionId;
        /// null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            GoldPackShowWizardFromAdsEvent e;
            if ((e = obj as GoldPackShowWizardFromAdsEvent) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// Adds a fixed constant to the Guid's hash, so equal ids always hash alike, e.g. two
        /// events built from one Guid.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
