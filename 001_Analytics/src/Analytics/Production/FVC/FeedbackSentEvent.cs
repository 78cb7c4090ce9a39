/*
 * IEvent carrying an int rate, stored as given with no range check.
 */
namespace Analytics.Events.FVC
{
    public class FeedbackSentEvent : IEvent
    {
        public FeedbackSentEvent(int rate)
        {
            Rate = rate;
        }

        public int Rate { get; }
    }
}
