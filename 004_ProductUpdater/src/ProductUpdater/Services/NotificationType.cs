/*
 * Kinds of notification an INotifier reports: Update is 0, Offer is 1.
 */
namespace ProductUpdater.Services
{
    public enum NotificationType
    {
        Update = 0,

        Offer = 1
    }
}
