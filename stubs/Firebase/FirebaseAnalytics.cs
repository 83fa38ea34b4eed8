// Stand-in for the Firebase Unity SDK's Firebase.Analytics.FirebaseAnalytics: records the events it is given, sends nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Analytics
{
	/// <summary>Analytics: each logged event is kept in <see cref="LoggedEvents"/>; nothing leaves the process.</summary>
	public static class FirebaseAnalytics
	{
		private static readonly object sync = new object();
		private static readonly List<string> loggedEvents = new List<string>();
		private static string instanceId;

		/// <summary>Logs an event with no parameters.</summary>
		public static void LogEvent(string name)
		{
			lock (sync)
			{
				loggedEvents.Add(name);
			}
		}

		/// <summary>The id of this app instance, made once per process as the SDK makes one per install.</summary>
		public static Task<string> GetAnalyticsInstanceIdAsync()
		{
			lock (sync)
			{
				if (instanceId == null)
				{
					instanceId = Guid.NewGuid().ToString("N");
				}
				return Task.FromResult(instanceId);
			}
		}
	}
}
