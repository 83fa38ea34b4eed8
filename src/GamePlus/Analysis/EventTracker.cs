using System.Collections.Generic;
using Game.src.game.logUtils;
using GamePlus.manager;

namespace GamePlus.Analysis
{
	/// <summary>
	/// The analytics tracker: a single event log that every caller fills and sends. The game's
	/// helper (Utils) adds the common fields and sends the event on; without a helper the event
	/// name goes to Firebase Analytics and the fields to the data platform.
	/// </summary>
	public class EventTracker : EventLog
	{
		private static EventTracker _instance;

		/// <summary>
		/// The game's helper that pipes and sends each event.
		/// </summary>
		public GEventTrackerUtils Utils;

		/// <summary>
		/// The tracker singleton.
		/// </summary>
		public static new EventTracker Instance()
		{
			if (_instance == null)
			{
				_instance = new EventTracker();
			}
			return _instance;
		}

		/// <summary>
		/// Sends one event: the helper adds the common fields (with or without the level) into the
		/// log, then sends the event with all its fields.
		/// </summary>
		internal void send(string eventName, Dictionary<string, object> desc, bool withLevelId)
		{
			if (Utils == null)
			{
				Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName);
				return;
			}
			if (withLevelId)
			{
				Utils.EventPiper(eventName, desc);
			}
			else
			{
				Utils.EventPiper2(eventName, desc);
			}
			//the helper pipes the common fields into the tracker's log: a log of its own takes them along
			if (desc != _desc)
			{
				foreach (KeyValuePair<string, object> pair in _desc)
				{
					desc[pair.Key] = pair.Value;
				}
				_desc.Clear();
			}
			Utils.EventLogImp(eventName, desc);
		}

		/// <summary>
		/// Sends one event to the data platform, after the helper has refreshed the super properties.
		/// </summary>
		internal void sendThinkData(string eventName, Dictionary<string, object> desc)
		{
			if (Utils == null)
			{
				SdkMnager.thinkData.LogCustomEvent(eventName, desc);
				return;
			}
			Utils.EventPiperThinkData(eventName);
			Utils.EventLogThinkDataImp(eventName, desc);
		}

		/// <summary>
		/// Names of analytics events sent by several functions (those of GamePlus.ThinkingData.AnalysisEventName).
		/// </summary>
		public class AnalysisEventName : GamePlus.ThinkingData.AnalysisEventName
		{
		}
	}
}
