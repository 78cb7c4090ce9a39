/*
 * IEvent with a decimal price fixed at construction; no bounds are checked.
 */
namespace Analytics.Events.FVC
{
    public class RemoveBrandingPayPalUnlimitedClickEvent : IEvent
    {
        public RemoveBrandingPayPalUnlimitedClickEvent(decimal price)
        {
            Price = price;
        }

        public decimal Price { get; }
    }
}
