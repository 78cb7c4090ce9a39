/*
 * IEvent carrying a wizard session Guid; equality and hashing use only that Guid, so duplicates
 * are detectable in sets.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class SubtitlesPackShowWizardFromMainWindowEvent : IEvent, IWizardSessionId
    {
        public SubtitlesPackShowWizardFromMainWindowEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// Returns true only for an instance of this class or a subclass whose Guid equals this
        /// one; null and unrelated objects give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            SubtitlesPackShowWizardFromMainWindowEvent e;
            if ((e = obj as SubtitlesPackShowWizardFromMainWindowEvent) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// A constant is added to the Guid hash; events sharing a Guid always produce the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
