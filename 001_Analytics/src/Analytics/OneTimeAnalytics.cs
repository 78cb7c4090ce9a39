/*
 * Passes only the first event of each runtime type to the wrapped IAnalytics and silently drops
 * later events of that type.
 */
using System;
using System.Collections.Generic;

namespace Analytics
{
	public class OneTimeAnalytics : IAnalytics
	{
		private readonly IAnalytics _analytics;

		private readonly List<Type> _handledEventTypes = new List<Type>();

		public OneTimeAnalytics(IAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void HandleEvent(IEvent @event)
		{
			if (_handledEventTypes.Contains(@event.GetType()))
			{
				return;
			}

			// The type is recorded before forwarding, so it stays marked even if the inner call
			// throws.
			_handledEventTypes.Add(@event.GetType());
			_analytics.HandleEvent(@event);
		}
	}
}
