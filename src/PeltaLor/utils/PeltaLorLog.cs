using GamePlus.utils;

namespace PeltaLor.utils
{
	/// <summary>
	/// The event log under its second name: the same log as GamePlusLog.
	/// </summary>
	public static class PeltaLorLog
	{
		/// <summary>
		/// The log singleton (GamePlusLog's).
		/// </summary>
		public static GamePlusLog Instance
		{
			get { return GamePlusLog.Instance; }
		}
	}
}
