/*
 * Premium-pack purchase events of the downloader. Each is an immutable record whose constructor
 * sets read-only properties. The two show-offer events without parameters are distinguished by
 * type alone.
 */
namespace Analytics.Events.FVD.PremiumPack
{
    public class FvdClickPayOnPaymentButtonEvent : IEvent
    {
        public FvdClickPayOnPaymentButtonEvent(string packName, string paySystem, string paymentType)
        {
            PackName = packName;
            PaySystem = paySystem;
            PaymentType = paymentType;
        }

        public string PackName { get; }
        public string PaySystem { get; }
        public string PaymentType { get; }
    }

    public class FvdShowOfferEvent : IEvent
    {
    }

    public class FvdShowRemoveBrandingOfferEvent : IEvent
    {
    }

    public class FvdShowDiscountOfferEvent : IEvent
    {
        /// <summary>
        /// Price is a decimal, so an amount such as 19.95 keeps its exact value.
        /// </summary>
        public FvdShowDiscountOfferEvent(string packName, decimal price)
        {
            PackName = packName;
            Price = price;
        }

        public string PackName { get; }
        public decimal Price { get; }
    }

    public class FvdClickDiscountPayOnPaymentButtonEvent : IEvent
    {
        /// <summary>
        /// Unlike the full-price pay click above, the discount click carries no payment type.
        /// </summary>
        public FvdClickDiscountPayOnPaymentButtonEvent(string packName, string paySystem)
        {
            PackName = packName;
            PaySystem = paySystem;
        }

        public string PackName { get; }
        public string PaySystem { get; }
    }

    public class ShowPremiumConversionPurchaseFormEvent : IEvent
    {
        public ShowPremiumConversionPurchaseFormEvent(string premiumFormat)
        {
            PremiumFormat = premiumFormat;
        }

        public string PremiumFormat { get; }
    }
}
