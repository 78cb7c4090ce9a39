/*
 * Holds whether the user canceled the subscription, as a settable flag.
 */
namespace ProductUpdater.Model
{
    public class Subscription
    {
        public bool IsCanceledByUser { get; set; }
    }
}
