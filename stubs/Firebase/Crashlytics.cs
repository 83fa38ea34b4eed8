// Stand-in for the Firebase Unity SDK's Firebase.Crashlytics.Crashlytics: keeps the breadcrumbs, keys and user id it is given, sends nothing.
using System.Collections.Generic;

namespace Firebase.Crashlytics
{
	/// <summary>Crash reporting: log lines, custom keys and the user id are kept here (stand-in record).</summary>
	public static class Crashlytics
	{
		private static readonly object sync = new object();
		private static readonly List<string> logs = new List<string>();
		private static readonly Dictionary<string, string> customKeys = new Dictionary<string, string>();
		private static string userId;

		public static void Log(string message)
		{
			lock (sync)
			{
				logs.Add(message);
			}
		}

		public static void SetCustomKey(string key, string value)
		{
			lock (sync)
			{
				customKeys[key] = value;
			}
		}

		public static void SetUserId(string identifier)
		{
			lock (sync)
			{
				userId = identifier;
			}
		}
	}
}
