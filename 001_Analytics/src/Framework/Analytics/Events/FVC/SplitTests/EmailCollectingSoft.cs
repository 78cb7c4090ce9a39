/*
 * Events for an email-collecting popup split test: showing, cancelling and closing the popup,
 * social and email logins, and email errors.
 */
namespace Analytics.Events.FVC.SplitTests
{
    /// <summary>
    /// Static, so it only scopes the nested events and cannot be instantiated.
    /// </summary>
    public static class EmailCollectingSoft
    {
        public class ShowPopup: IEvent
        {
            public ShowPopup() {}
        }

        /// <summary>
        /// The Facebook and Google login events record whether an email was obtained; the other
        /// events carry no data.
        /// </summary>
        public class FacebookLogin: IEvent
        {
            public bool EmailCollected { get; }

            public FacebookLogin(bool emailCollected) {
                EmailCollected = emailCollected;
            }
        }

        public class GoogleLogin: IEvent
        {
            public bool EmailCollected { get; }

            public GoogleLogin(bool emailCollected) {
                EmailCollected = emailCollected;
            }
        }

        public class EmailLogin: IEvent
        {
            public EmailLogin() {}
        }

        public class EmailError: IEvent
        {
            public EmailError() {}
        }

        public class CancelPopup: IEvent
        {
            public CancelPopup() {}
        }

        public class ClosePopup: IEvent
        {
            public ClosePopup() {}
        }
    }
}
