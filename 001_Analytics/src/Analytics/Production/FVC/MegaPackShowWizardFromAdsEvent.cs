/*
 * IEvent compared by value on its wizard session Guid alone.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class MegaPackShowWizardFromAdsEvent : IEvent, IWizardSessionId
    {
        public MegaPackShowWizardFromAdsEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// Matches only an instance of this class or a subclass with an equal Guid; null and other
        /// types return false.
        /// </summary>
        public override bool Equals(object obj)
        {
            MegaPackShowWizardFromAdsEvent e;
            if ((e = obj as MegaPackShowWizardFromAdsEvent) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// Constant plus the Guid hash keeps hashing consistent with Equals, so equal ids give
        /// equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
