/*
 * IEvent with a double price stored as given; no range or rounding is applied.
 */
namespace Analytics.Events.FVC
{
    public class RemoveBrandingFastSpringUnlimitedClickEvent : IEvent
    {
        public RemoveBrandingFastSpringUnlimitedClickEvent(double price)
        {
            Price = price;
        }

        public double Price { get; }
    }
}
