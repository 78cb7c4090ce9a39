/*
 * Events of the advanced cross-sale split test in the downloader. Every type except the first-open
 * event records the user's SplitTestGroup next to the pack name. The pay-click events also record
 * the pay system, and the full-price click adds the payment type. Values are set once in the
 * constructor and exposed through read-only properties.
 */
using SplitTesting;

namespace Analytics.Events.FVD.AdvancedCrossSaleSplitTest
{
    public class FvdFirstOpenEvent : IEvent
    {
        public FvdFirstOpenEvent(SplitTestGroup group)
        {
            Group = group;
        }

        public SplitTestGroup Group { get; }
    }

    public class AdvancedCrossSaleSplitTestFvdShowOfferEvent : IEvent
    {
        /// <summary>
        /// Parameter order differs between these constructors: here the group comes first, while
        /// the discount events take it last, so positional calls must follow each signature.
        /// </summary>
        public AdvancedCrossSaleSplitTestFvdShowOfferEvent(SplitTestGroup splitTestGroup, string packName)
        {
            SplitTestGroup = splitTestGroup;
            PackName = packName;
        }

        public SplitTestGroup SplitTestGroup { get; }
        public string PackName { get; }
    }

    public class AdvancedCrossSaleSplitTestFvdShowDiscountOfferEvent : IEvent
    {
        public AdvancedCrossSaleSplitTestFvdShowDiscountOfferEvent(string packName, SplitTestGroup splitTestGroup)
        {
            PackName = packName;
            SplitTestGroup = splitTestGroup;
        }

        public string PackName { get; }
        public SplitTestGroup SplitTestGroup { get; }
    }

    public class AdvancedCrossSaleSplitTestFvdClickDiscountPayOnPaymentButtonEvent : IEvent
    {
        /// <summary>
        /// The discount pay click has no payment type, unlike the full-price pay click below.
        /// </summary>
        public AdvancedCrossSaleSplitTestFvdClickDiscountPayOnPaymentButtonEvent(string packName, string paySystem, SplitTestGroup splitTestGroup)
        {
            PackName = packName;
            PaySystem = paySystem;
            SplitTestGroup = splitTestGroup;
        }

        public string PackName { get; }
        public string PaySystem { get; }
        public SplitTestGroup SplitTestGroup { get; }
    }

    public class AdvancedCrossSaleSplitTestFvdClickPayOnPaymentButtonEvent : IEvent
    {
        public AdvancedCrossSaleSplitTestFvdClickPayOnPaymentButtonEvent(SplitTestGroup splitTestGroup, string packName, string paySystem, string paymentType)
        {
            SplitTestGroup = splitTestGroup;
            PackName = packName;
            PaySystem = paySystem;
            PaymentType = paymentType;
        }

        public SplitTestGroup SplitTestGroup { get; }
        public string PackName { get; }
        public string PaySystem { get; }
        public string PaymentType { get; }
    }
}
