/*
 * Forwards each event to every configured sender unless the user has blocked sending, and throws
 * when no sender reports that it handled the event.
 */
using System;
using System.Collections.Generic;

namespace Analytics
{
	public class Analytics : IAnalytics
	{
		private readonly bool _userHasBlockedSending;

		private readonly IEnumerable<IAnalyticsSender> _senders;

		public Analytics(bool userHasBlockedSending, IEnumerable<IAnalyticsSender> senders)
		{
			_senders = senders;
			_userHasBlockedSending = userHasBlockedSending;
		}

		public void HandleEvent(IEvent @event)
		{
			if (@event == null)
			{
				throw new ArgumentNullException("event");
			}

			if (_userHasBlockedSending)
			{
				return;
			}

			bool eventSent = false;

			foreach (IAnalyticsSender analyticsSender in _senders)
			{
				// Uses |= rather than a short-circuiting check, so every sender still receives the
				// event after an earlier one has accepted it.
				eventSent |= analyticsSender.Send(@event);
			}

			if (!eventSent)
			{
				throw new ArgumentException(string.Format("Event {0} was not added to one of mappings! Please, consider adding event to mappings.", @event.GetType().FullName));
			}
		}
	}
}
