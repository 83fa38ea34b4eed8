namespace Common
{
	/// <summary>
	/// Analytics event names and values shared by several functions.
	/// </summary>
	public static class Events
	{
		public const string ENTER_FUNCTION = "ENTER_FUNCTION";
		public const string TriPeaks_EVENT_ACTIVITY_SCOPE_CONFIG = "TriPeaks_EVENT_ACTIVITY_SCOPE_CONFIG";
	}
}
