/*
 * Events for the infinite-pack purchase flow: showing the offer, the barrier and the purchase
 * form, and clicks on the payment buttons.
 */
namespace Analytics.Events.FAC
{
    public class InfinitePackBuyButtonClickEvent : IEvent
    {
        public InfinitePackBuyButtonClickEvent(string packName, string offerType)
        {
            PackName = packName;
            OfferType = offerType;
        }

        public string PackName { get; }
        public string OfferType { get; }
    }

    /// <summary>
    /// The FastSpring click events and InfinitePackShowBarrierEvent carry no data; the type alone
    /// identifies each event.
    /// </summary>
    public class InfinitePackFastSpringOneYearClickEvent : IEvent
    {
    }

    public class InfinitePackFastSpringUnlimitedClickEvent : IEvent
    {
    }

    public class InfinitePackPayPalOneYearClickEvent : IEvent
    {
        /// <summary>
        /// The PayPal events carry fixed action strings instead of constructor arguments.
        /// </summary>
        public string Action => "pay_selected_one_year";
    }

    public class InfinitePackPayPalUnlimitedClickEvent : IEvent
    {
        public string Action => "pay_selected_unlimited";
    }

    public class InfinitePackShowBarrierEvent : IEvent
    {
    }

    /// <summary>
    /// Exposes the wizard session id through IWizardSessionId, which ties the event to one wizard
    /// session.
    /// </summary>
    public class InfinitePackPurchaseFormShowEvent : IEvent, IWizardSessionId
    {
        public InfinitePackPurchaseFormShowEvent(System.Guid wizardSessionId)
        {
            WizardSessionId = wizardSessionId;
        }

        public System.Guid WizardSessionId { get; }
    }

    public class InfinitePackShowOfferEvent : IEvent
    {
        public InfinitePackShowOfferEvent(string packName)
        {
            PackName = packName;
        }

        public string PackName { get; }
    }
}
