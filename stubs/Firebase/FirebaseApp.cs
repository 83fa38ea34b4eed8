// Stand-in for the Firebase Unity SDK core (Firebase.FirebaseApp, DependencyStatus, LogLevel, AppOptions): no native SDK and no service behind it.
using System.Threading.Tasks;

namespace Firebase
{
	/// <summary>Result of the dependency check.</summary>
	public enum DependencyStatus
	{
		Available,
		UnavilableDisabled,
		UnavailableInvalid,
		UnavilableMissing,
		UnavailablePermission,
		UnavailableUpdaterequired,
		UnavailableUpdating,
		UnavailableOther,
	}

	/// <summary>Log level of the SDK.</summary>
	public enum LogLevel
	{
		Verbose,
		Debug,
		Info,
		Warning,
		Error,
		Assert,
	}

	/// <summary>Options the app was created with. This stand-in reads no google-services file, so they stay empty.</summary>
	public sealed class AppOptions
	{
		public string AppId { get; set; } = "";
		public string ProjectId { get; set; } = "";
	}

	/// <summary>A Firebase app. The stand-in needs no native library, so its dependency check finds everything present.</summary>
	public sealed class FirebaseApp
	{
		private const string DefaultName = "__FIRAPP_DEFAULT";
		private static readonly object sync = new object();
		private static FirebaseApp defaultInstance;

		private FirebaseApp(string name, AppOptions options)
		{
			Name = name;
			Options = options;
		}

		/// <summary>The app's name.</summary>
		public string Name { get; }

		/// <summary>The options the app was created with.</summary>
		public AppOptions Options { get; }

		/// <summary>The SDK's log level.</summary>
		public static LogLevel LogLevel { get; set; } = LogLevel.Info;

		/// <summary>The default app, created on first use.</summary>
		public static FirebaseApp DefaultInstance
		{
			get
			{
				lock (sync)
				{
					if (defaultInstance == null)
					{
						defaultInstance = new FirebaseApp(DefaultName, new AppOptions());
					}
					return defaultInstance;
				}
			}
		}

		/// <summary>Checks the SDK's dependencies. Everything this stand-in needs is part of it, so they are available.</summary>
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}
