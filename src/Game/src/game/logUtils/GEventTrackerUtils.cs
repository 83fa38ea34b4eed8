using System.Collections.Generic;

namespace Game.src.game.logUtils
{
	/// <summary>
	/// The game's side of the EventTracker: the hot-update layer derives from it to add the common
	/// fields of every event and to send events on.
	/// </summary>
	public abstract class GEventTrackerUtils
	{
		/// <summary>
		/// When set, each sent event is also written to the console.
		/// </summary>
		public bool Debug;

		/// <summary>Adds the common fields, with the player's level, to an event before it is sent.</summary>
		public abstract void EventPiper(string eventName, Dictionary<string, object> desc);

		/// <summary>Adds the common fields, without the player's level, to an event before it is sent.</summary>
		public abstract void EventPiper2(string eventName, Dictionary<string, object> desc);

		/// <summary>Refreshes the super properties before an event goes to the data platform.</summary>
		public abstract void EventPiperThinkData(string eventName);

		/// <summary>Sends an event to the analytics.</summary>
		public abstract void EventLogImp(string eventName, Dictionary<string, object> desc);

		/// <summary>Sends an event to the data platform.</summary>
		public abstract void EventLogThinkDataImp(string eventName, Dictionary<string, object> desc);
	}
}
