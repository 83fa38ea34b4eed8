using System.Collections.Generic;

namespace GamePlus.Analysis
{
	/// <summary>
	/// One analytics event being built: the fields are added one by one (Add returns the log, so
	/// calls chain) and the event is sent under a name by one of the Log methods, which hand it to
	/// the tracker's helper and then start the log afresh.
	/// </summary>
	public class EventLog
	{
		/// <summary>
		/// The fields of the event being built.
		/// </summary>
		protected readonly Dictionary<string, object> _desc = new Dictionary<string, object>();

		/// <summary>
		/// The log of the tracker singleton, into which every caller writes.
		/// </summary>
		public static EventLog Instance()
		{
			return EventTracker.Instance();
		}

		/// <summary>
		/// Sets a field of the event (a later value for the same key replaces the earlier one).
		/// </summary>
		public EventLog Add(string key, object value)
		{
			_desc[key] = value;
			return this;
		}

		/// <summary>
		/// Sends the event to the analytics of the game, with the common fields and the player's level.
		/// </summary>
		public void LogEvent(string eventName)
		{
			EventTracker.Instance().send(eventName, _desc, true);
			_desc.Clear();
		}

		/// <summary>
		/// Sends the event to the analytics of the game, with the common fields but without the player's level.
		/// </summary>
		public void LogEventWithoutLevelId(string eventName)
		{
			EventTracker.Instance().send(eventName, _desc, false);
			_desc.Clear();
		}

		/// <summary>
		/// Sends the event to the data platform (ThinkingData) with its super properties.
		/// </summary>
		public void LogEventThinkData(string eventName)
		{
			EventTracker.Instance().sendThinkData(eventName, _desc);
			_desc.Clear();
		}
	}
}
