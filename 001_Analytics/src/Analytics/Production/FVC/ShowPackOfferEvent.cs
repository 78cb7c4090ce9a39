/*
 * IEvent describing a shown pack offer by pack name, a forced flag and an optional location.
 */
namespace Analytics.Events.FVC
{
    public class ShowPackOfferEvent : IEvent
    {
        /// <summary>
        /// Only packName is required; by default the offer is not forced and the location is null.
        /// </summary>
        public ShowPackOfferEvent(string packName, bool isForced = false, string location = null)
        {
            PackName = packName;
            IsForced = isForced;
            Location = location;
        }

        public string PackName { get; }
        public bool IsForced { get; }
        public string Location { get; }
    }
}
