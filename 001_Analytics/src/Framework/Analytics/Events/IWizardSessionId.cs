/*
 * Lets an event expose the wizard session it belongs to.
 */
using System;

namespace Analytics.Events
{
    public interface IWizardSessionId
    {
        Guid WizardSessionId { get; }
    }
}
