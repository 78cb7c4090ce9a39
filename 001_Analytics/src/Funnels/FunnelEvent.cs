/*
 * Immutable record of one funnel step: user, session, application, event name, label, elapsed time
 * and a versioned parameters object, all set once by the constructor.
 */
namespace Analytics.Funnels
{
	public class FunnelEvent
	{
		public string UserId
		{
			get;
		}

		public string SessionId
		{
			get;
		}

		public string Name
		{
			get;
		}

		public string Application
		{
			get;
		}

		public string Label
		{
			get;
		}

		public int ParametersVersion
		{
			get;
		}

		public object Parameters
		{
			get;
		}

		public long ElapsedTime
		{
			get;
		}

		/// <summary>
		/// Argument order differs from property order, with application coming before name here.
		/// </summary>
		public FunnelEvent(string userId, string sessionId, string application, string name, string label, long elapsedTime, int parametersVersion, object parameters)
		{
			UserId = userId;
			SessionId = sessionId;
			Name = name;
			Label = label;
			ElapsedTime = elapsedTime;
			ParametersVersion = parametersVersion;
			Parameters = parameters;
			Application = application;
		}
	}
}
