namespace PeltaLor.Analysis
{
	/// <summary>
	/// The analytics tracker under its second name; it fills the one tracker's log.
	/// </summary>
	public class EventTracker : EventLog
	{
		private static readonly EventTracker _instance = new EventTracker();

		/// <summary>The tracker singleton.</summary>
		public static EventTracker Instance()
		{
			return _instance;
		}
	}
}
