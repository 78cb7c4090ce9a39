/*
 * Factory for the four exit-offer events. Its methods take no arguments, so an implementation has
 * to supply the App value itself.
 */
using Analytics.Events.KingLevel;

namespace Analytics
{
    public interface IExitOfferEventsFactory
    {
        ExitOfferOpened CreateKingLevelOpenedEvent();
        ExitOfferClosed CreateKingLevelClosedEvent();
        ExitOfferFastSpringUnlimitedClickEvent CreateKingLevelFastSpringUnlimitedClickEvent();
        ExitOfferPayPalUnlimitedClickEvent CreateKingLevelPayPalUnlimitedClickEvent();
    }
}
