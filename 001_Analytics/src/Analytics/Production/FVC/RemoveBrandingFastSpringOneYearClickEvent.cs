/*
 * IEvent carrying a price as a double, stored unchecked, so zero and negative values pass through.
 */
namespace Analytics.Events.FVC
{
    public class RemoveBrandingFastSpringOneYearClickEvent : IEvent
    {
        public RemoveBrandingFastSpringOneYearClickEvent(double price)
        {
            Price = price;
        }

        public double Price { get; }
    }
}
