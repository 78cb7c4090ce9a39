/*
 * IEvent carrying a wizard session Guid through IWizardSessionId, with value equality so that
 * duplicates from one session match.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class RemoveBrandingPackShowWizardFromOutputProperties : IEvent, IWizardSessionId
    {
        public RemoveBrandingPackShowWizardFromOutputProperties(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// Equal only to an instance of this class or a subclass with the same WizardSessionId; any
        /// other object, or null, returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            RemoveBrandingPackShowWizardFromOutputProperties e;
            if ((e = obj as RemoveBrandingPackShowWizardFromOutputProperties) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// Constant plus Guid hash: events built with one Guid always share a hash code, so sets
        /// and dictionaries treat them as one key.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
