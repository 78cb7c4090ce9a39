/*
 * Groups nested IEvent types: a first-start event carrying a SplitTestGroup, three marker events
 * with no data, and a payment event with two strings.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests
{
	public class OpenFilesInPlayerEvents
	{
        public class FirstStartEvent : IEvent
        {
            public FirstStartEvent(SplitTestGroup group)
            {
                Group = group;
            }

            public SplitTestGroup Group { get; }
        }
        /// <summary>
        /// These three nested classes declare no members; only their types carry meaning.
        /// </summary>
        public class ShowConversionCompleteNotificationEvent : IEvent
        {
        }

        public class ShowEditor : IEvent
        {

        }

        public class ClickRemoveLogo : IEvent
        {

        }

        /// <summary>
        /// Stores both payment strings unchanged, so null is accepted for either.
        /// </summary>
        public class PaySelectedFromEditor : IEvent
        {
            public PaySelectedFromEditor(string paymentInformation, string paymentSystem)
            {
                PaymentInformation = paymentInformation;
                PaymentSystem = paymentSystem;
            }
            public string PaymentInformation { get; }
            public string PaymentSystem { get; }
        }
    }
}
