// Stand-in for the Unity engine: UnityEngine.PlayerPrefs, typed key/values kept in memory and saved to PlayerPrefs.json under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	/// <summary>
	/// Values are loaded from &lt;persistentDataPath&gt;/PlayerPrefs.json on first use and written back by Save(),
	/// Application.Quit() and when the process exits.
	/// </summary>
	public class PlayerPrefs
	{
		private sealed class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		private static Store s_Store;
		private static bool s_Dirty;

		/// <summary>
		/// In this stub the values live in a JSON file under persistentDataPath, unlike Unity,
		/// which keeps them in the platform's own storage, such as the registry on Windows or a
		/// plist file on macOS.
		/// </summary>
		public static string filePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Store store
		{
			get
			{
				if (s_Store == null)
				{
					string path = filePath;
					if (File.Exists(path))
					{
						try
						{
							s_Store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));
						}
						catch (JsonException e)
						{
							Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message);
						}
					}
					if (s_Store == null) s_Store = new Store();
					AppDomain.CurrentDomain.ProcessExit += (sender, args) => Save();
				}
				return s_Store;
			}
		}

		private static void removeOthers(string key)
		{
			store.ints.Remove(key);
			store.floats.Remove(key);
			store.strings.Remove(key);
		}

		public static void SetInt(string key, int value)
		{
			removeOthers(key);
			store.ints[key] = value;
			s_Dirty = true;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return store.ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static void SetString(string key, string value)
		{
			removeOthers(key);
			store.strings[key] = value ?? "";
			s_Dirty = true;
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return store.strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static void DeleteKey(string key)
		{
			removeOthers(key);
			s_Dirty = true;
		}

		public static void DeleteAll()
		{
			store.ints.Clear();
			store.floats.Clear();
			store.strings.Clear();
			s_Dirty = true;
		}

		/// <summary>Writes the values to the file (only when something changed).</summary>
		public static void Save()
		{
			if (s_Store == null || !s_Dirty) return;
			string path = filePath;
			string tmp = path + ".tmp";
			File.WriteAllText(tmp, JsonConvert.SerializeObject(s_Store, Formatting.Indented));
			File.Move(tmp, path, true);
			s_Dirty = false;
		}
	}
}
