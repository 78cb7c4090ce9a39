/*
 * Two subscription states: Active is 0, Inactive is 1.
 */
namespace ProductUpdater.Model
{
    public enum SubscriptionStatuses
    {
        Active = 0,
        Inactive = 1
    }
}
