// Stand-in for the Unity engine: UnityEngine.Application (paths, platform, language, version, installer, URLs, quit) for a desktop host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17
	}

	public enum SystemLanguage
	{
		Afrikaans = 0,
		Arabic = 1,
		Basque = 2,
		Belarusian = 3,
		Bulgarian = 4,
		Catalan = 5,
		Chinese = 6,
		Czech = 7,
		Danish = 8,
		Dutch = 9,
		English = 10,
		Estonian = 11,
		Faroese = 12,
		Finnish = 13,
		French = 14,
		German = 15,
		Greek = 16,
		Hebrew = 17,
		Icelandic = 19,
		Indonesian = 20,
		Italian = 21,
		Japanese = 22,
		Korean = 23,
		Latvian = 24,
		Lithuanian = 25,
		Norwegian = 26,
		Polish = 27,
		Portuguese = 28,
		Romanian = 29,
		Russian = 30,
		SerboCroatian = 31,
		Slovak = 32,
		Slovenian = 33,
		Spanish = 34,
		Swedish = 35,
		Thai = 36,
		Turkish = 37,
		Ukrainian = 38,
		Vietnamese = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42,
		Hungarian = 18
	}

	public static class Application
	{
		/// <summary>Environment variable that sets persistentDataPath (PlayerPrefs and saved files go there).</summary>
		public const string PersistentDataPathVariable = "UNITY_PERSISTENT_DATA_PATH";

		private static string s_PersistentDataPath;
		private static readonly List<string> s_OpenedURLs = new List<string>();

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static event Action quitting;

		public static bool isPlaying { get { return true; } }

		public static bool isEditor { get { return false; } }

		/// <summary>The folder for saved data: $UNITY_PERSISTENT_DATA_PATH, else UnityStandIn under the user's LocalApplicationData folder; created on first use.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (s_PersistentDataPath == null)
				{
					string path = Environment.GetEnvironmentVariable(PersistentDataPathVariable);
					if (string.IsNullOrEmpty(path))
					{
						string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
						if (string.IsNullOrEmpty(baseDir)) baseDir = Path.GetTempPath();
						path = Path.Combine(baseDir, "UnityStandIn");
					}
					Directory.CreateDirectory(path);
					s_PersistentDataPath = path;
				}
				return s_PersistentDataPath;
			}
		}

		/// <summary>The game's data folder: the folder of the running program.</summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }

		/// <summary>
		/// As in a Unity desktop player, this is StreamingAssets under dataPath. Here, though,
		/// dataPath is the program's own folder rather than the player's _Data folder.
		/// </summary>
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

		/// <summary>The version of the program: $UNITY_APP_VERSION, else the entry assembly's version.</summary>
		public static string version
		{
			get
			{
				string v = Environment.GetEnvironmentVariable("UNITY_APP_VERSION");
				if (!string.IsNullOrEmpty(v)) return v;
				Assembly entry = Assembly.GetEntryAssembly();
				Version ver = entry == null ? null : entry.GetName().Version;
				return ver == null ? "" : ver.ToString(3);
			}
		}

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>The URL the program was opened with ($UNITY_ABSOLUTE_URL); empty when none.</summary>
		public static string absoluteURL { get { return Environment.GetEnvironmentVariable("UNITY_ABSOLUTE_URL") ?? ""; } }

		/// <summary>The language of the current UI culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				string n = c.Name;
				if (n.StartsWith("zh"))
				{
					if (n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO")) return SystemLanguage.ChineseTraditional;
					return SystemLanguage.ChineseSimplified;
				}
				switch (c.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "it": return SystemLanguage.Italian;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "nl": return SystemLanguage.Dutch;
					case "pl": return SystemLanguage.Polish;
					case "tr": return SystemLanguage.Turkish;
					case "ar": return SystemLanguage.Arabic;
					case "th": return SystemLanguage.Thai;
					case "vi": return SystemLanguage.Vietnamese;
					case "id": return SystemLanguage.Indonesian;
					case "sv": return SystemLanguage.Swedish;
					case "da": return SystemLanguage.Danish;
					case "fi": return SystemLanguage.Finnish;
					case "nb":
					case "no": return SystemLanguage.Norwegian;
					case "uk": return SystemLanguage.Ukrainian;
					case "cs": return SystemLanguage.Czech;
					case "el": return SystemLanguage.Greek;
					case "he": return SystemLanguage.Hebrew;
					case "hu": return SystemLanguage.Hungarian;
					case "ro": return SystemLanguage.Romanian;
					// Languages with no case here give Unknown, even where the enum has a member
					// for them, such as Catalan, Bulgarian or Slovak. Unity reports those as their
					// own member.
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>The host has no browser: the URL is recorded in openedURLs.</summary>
		public static void OpenURL(string url)
		{
			s_OpenedURLs.Add(url);
			Debug.Log("Application.OpenURL: " + url);
		}

		/// <summary>URLs passed to OpenURL, in order.</summary>
		public static IReadOnlyList<string> openedURLs { get { return s_OpenedURLs; } }

		/// <summary>Saves PlayerPrefs, raises quitting, sends OnApplicationQuit and stops Host.runFrames from running further frames.</summary>
		public static void Quit()
		{
			if (Host.quitRequested) return;
			Host.quitRequested = true;
			Action q = quitting;
			if (q != null) q();
			Host.broadcastApplicationQuit();
			PlayerPrefs.Save();
		}

		internal static void raiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback cb = logMessageReceived;
			if (cb != null) cb(condition, stackTrace, type);
		}
	}
}
