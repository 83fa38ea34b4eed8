// Stand-in for the Facebook SDK for Unity (Facebook.Unity: FB, FB.Mobile, IResult, IAppLinkResult, FacebookDelegate): no Facebook service; app events are recorded.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	/// <summary>Callback with the result of an SDK call.</summary>
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	/// <summary>Callback when <see cref="FB.Init(InitDelegate)"/> is done.</summary>
	public delegate void InitDelegate();

	/// <summary>Result of an SDK call.</summary>
	public interface IResult
	{
		IDictionary<string, object> ResultDictionary { get; }
		string RawResult { get; }
	}

	/// <summary>Result of fetching an app link.</summary>
	public interface IAppLinkResult : IResult
	{
	}

	/// <summary>An app-link result: the keys of its dictionary are the fields the SDK reads.</summary>
	internal sealed class AppLinkResult : IAppLinkResult
	{
		public AppLinkResult(IDictionary<string, object> resultDictionary)
		{
			ResultDictionary = resultDictionary;
			RawResult = MiniJSON.Json.Serialize(resultDictionary);
		}

		public IDictionary<string, object> ResultDictionary { get; }
		public string RawResult { get; }
	}

	/// <summary>One app event passed to <see cref="FB.LogAppEvent"/> (stand-in record).</summary>
	public sealed class LoggedAppEvent
	{
		public LoggedAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
		{
			LogEvent = logEvent;
			ValueToSum = valueToSum;
			Parameters = parameters;
		}

		public string LogEvent { get; }
		public float? ValueToSum { get; }
		public Dictionary<string, object> Parameters { get; }
	}

	/// <summary>
	/// The SDK's entry point. Nothing is sent anywhere: app events are kept in <see cref="LoggedAppEvents"/>,
	/// and a deferred app link is never found.
	/// </summary>
	public static class FB
	{
		private static readonly object sync = new object();
		private static readonly List<LoggedAppEvent> loggedAppEvents = new List<LoggedAppEvent>();

		/// <summary>Whether <see cref="Init(InitDelegate)"/> has run.</summary>
		public static bool IsInitialized { get; private set; }

		/// <summary>Starts the SDK and calls back when it is ready.</summary>
		public static void Init(InitDelegate onInitComplete = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		/// <summary>Logs an app event.</summary>
		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			CheckInitialized();
			lock (sync)
			{
				loggedAppEvents.Add(new LoggedAppEvent(logEvent, valueToSum, parameters));
			}
		}

		private static void CheckInitialized()
		{
			if (!IsInitialized)
			{
				throw new NullReferenceException("Facebook object is not yet loaded.  Did you call FB.Init()?");
			}
		}

		/// <summary>Calls that only mobile platforms have.</summary>
		public static class Mobile
		{
			/// <summary>
			/// Fetches the app link the app was installed through. No install came through a link here, so the
			/// result carries no url.
			/// </summary>
			public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
			{
				CheckInitialized();
				if (callback == null)
				{
					return;
				}
				Dictionary<string, object> result = new Dictionary<string, object>();
				result["did_complete"] = true;
				callback(new AppLinkResult(result));
			}
		}
	}
}
