/*
 * IEvent whose Equals and GetHashCode use only the wizard session Guid, so copies compare equal.
 */
using System;
using System.Collections.Generic;

namespace Analytics.Events.FVC
{
    public class MegaPackShowWizardFromMenuEvent : IEvent, IWizardSessionId
    {
        public MegaPackShowWizardFromMenuEvent(Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public Guid WizardSessionId { get; }

        /// <summary>
        /// True only when obj casts to this class and the Guids are equal; otherwise, including for
        /// null, it returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            MegaPackShowWizardFromMenuEvent e;
            if ((e = obj as MegaPackShowWizardFromMenuEvent) != null)
                return WizardSessionId.Equals(e.WizardSessionId);

            return false;
        }

        /// <summary>
        /// Equal Guids give equal hashes, e.g. two events built from one session id, which keeps
        /// dictionaries and sets consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return -1268064950 + EqualityComparer<Guid>.Default.GetHashCode(WizardSessionId);
        }
    }
}
