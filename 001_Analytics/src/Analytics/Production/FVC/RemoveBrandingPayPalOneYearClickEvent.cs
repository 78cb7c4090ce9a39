/*
 * IEvent holding a price as decimal, stored as given without validation.
 */
namespace Analytics.Events.FVC
{
    public class RemoveBrandingPayPalOneYearClickEvent : IEvent
    {
        public RemoveBrandingPayPalOneYearClickEvent(decimal price)
        {
            Price = price;
        }

        public decimal Price { get; }
    }
}
