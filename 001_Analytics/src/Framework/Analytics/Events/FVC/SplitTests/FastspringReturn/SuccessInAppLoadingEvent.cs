/*
 * Event carrying pack type and offer type strings for a successful in-app loading; both values are
 * set once, in the constructor.
 */
namespace Analytics.Events.FVC.SplitTests.FastspringReturn
{
    public class SuccessInAppLoadingEvent : IEvent
    {
        public string PackType { get; }
        public string OfferType { get; }

        public SuccessInAppLoadingEvent(string packType, string offerType)
        {
            PackType = packType;
            OfferType = offerType;
        }
    }
}
