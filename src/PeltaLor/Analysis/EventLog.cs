namespace PeltaLor.Analysis
{
	/// <summary>
	/// The analytics event log under its second name: every call writes into and sends the log of
	/// the one tracker (GamePlus.Analysis.EventTracker).
	/// </summary>
	public class EventLog
	{
		/// <summary>Sets a field of the event.</summary>
		public EventLog Add(string key, object value)
		{
			GamePlus.Analysis.EventTracker.Instance().Add(key, value);
			return this;
		}

		/// <summary>Sends the event, with the common fields and the player's level.</summary>
		public void LogEvent(string eventName)
		{
			GamePlus.Analysis.EventTracker.Instance().LogEvent(eventName);
		}

		/// <summary>Sends the event to the data platform.</summary>
		public void LogEventThinkData(string eventName)
		{
			GamePlus.Analysis.EventTracker.Instance().LogEventThinkData(eventName);
		}
	}
}
