/*
 * IEvent tagged with a wizard session Guid, where Equals and GetHashCode depend only on that Guid,
 * so repeats collapse in hashed collections.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class SubtitlesPackShowWizardFromConversionEvent : IEvent, IWizardSessionId
    {
        public SubtitlesPackShowWizardFromConversionEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// Requires obj to cast to this class (subclasses qualify) and to hold an equal Guid; null
        /// and other types give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            SubtitlesPackShowWizardFromConversionEvent e;
            if ((e = obj as SubtitlesPackShowWizardFromConversionEvent) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// Hash equals a constant plus the Guid hash, so two events built from one id land in one
        /// hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
