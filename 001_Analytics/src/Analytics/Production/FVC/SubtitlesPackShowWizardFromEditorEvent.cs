/*
 * IEvent holding a wizard session Guid, with value equality so two instances from one session
 * match.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class SubtitlesPackShowWizardFromEditorEvent : IEvent, IWizardSessionId
    {
        public SubtitlesPackShowWizardFromEditorEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// True only when obj is this class or a subclass and its WizardSessionId equals this one;
        /// otherwise false, including null.
        /// </summary>
        public override bool Equals(object obj)
        {
            SubtitlesPackShowWizardFromEditorEvent e;
            if ((e = obj as SubtitlesPackShowWizardFromEditorEvent) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// Derives the hash solely from the Guid plus a constant, keeping it consistent with Equals
        /// for equal ids.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
