/*
 * Events for an exit offer being opened or closed, and for clicks on its FastSpring and PayPal
 * unlimited buttons.
 */
using Analytics.Events.Common;

namespace Analytics.Events.KingLevel
{
    /// <summary>
    /// Tags each exit-offer event with the application that raised it; the four event types carry
    /// nothing else.
    /// </summary>
    public enum App
    {
        Fvc,
        Fvd
    }

    public class ExitOfferOpened : IEvent
    {
        public ExitOfferOpened(App app)
        {
            Application = app;
        }

        public App Application { get; }
    }

    public class ExitOfferClosed : IEvent
    {
        public ExitOfferClosed(App app)
        {
            Application = app;
        }

        public App Application { get; }
    }

    public class ExitOfferFastSpringUnlimitedClickEvent : IEvent
    {
        public ExitOfferFastSpringUnlimitedClickEvent(App app)
        {
            Application = app;
        }

        public App Application { get; }
    }

    public class ExitOfferPayPalUnlimitedClickEvent : IEvent
    {
        public ExitOfferPayPalUnlimitedClickEvent(App app)
        {
            Application = app;
        }

        public App Application { get; }
    }
}
