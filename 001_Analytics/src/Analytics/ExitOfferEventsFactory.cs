/*
 * Creates the exit-offer opened, closed and payment-click events, each built around the App
 * instance given at construction.
 */
using Analytics.Events.KingLevel;

namespace Analytics
{
	public class ExitOfferEventsFactory : IExitOfferEventsFactory
	{
		/// <summary>
		/// Passed unchanged to each event constructor, so all events from one factory share the
		/// same App.
		/// </summary>
		private readonly App _app;

		public ExitOfferOpened CreateKingLevelOpenedEvent()
		{
			return new ExitOfferOpened(_app);
		}

		public ExitOfferClosed CreateKingLevelClosedEvent()
		{
			return new ExitOfferClosed(_app);
		}

		public ExitOfferFastSpringUnlimitedClickEvent CreateKingLevelFastSpringUnlimitedClickEvent()
		{
			return new ExitOfferFastSpringUnlimitedClickEvent(_app);
		}

		public ExitOfferPayPalUnlimitedClickEvent CreateKingLevelPayPalUnlimitedClickEvent()
		{
			return new ExitOfferPayPalUnlimitedClickEvent(_app);
		}

		public ExitOfferEventsFactory(App app)
		{
			_app = app;
		}
	}
}
