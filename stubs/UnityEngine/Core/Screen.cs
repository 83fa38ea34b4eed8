// Stand-in for the Unity engine: UnityEngine.Screen, Input and SystemInfo for a host without a display or touch screen.
using System;

namespace UnityEngine
{
	/// <summary>The host's screen: $UNITY_SCREEN_WIDTH x $UNITY_SCREEN_HEIGHT, else a 1080 x 1920 portrait phone; SetResolution changes it.</summary>
	public static class Screen
	{
		private static int s_Width = readSize("UNITY_SCREEN_WIDTH", 1080);
		private static int s_Height = readSize("UNITY_SCREEN_HEIGHT", 1920);

		private static int readSize(string variable, int fallback)
		{
			int v;
			string s = Environment.GetEnvironmentVariable(variable);
			return s != null && int.TryParse(s, out v) && v > 0 ? v : fallback;
		}

		public static int width { get { return s_Width; } }

		public static int height { get { return s_Height; } }
	}

	/// <summary>Input state of the host: keys and mouse buttons come from Host.setKey, the pointer position and sensors from what the host sets.</summary>
	public static class Input
	{
		private static readonly System.Collections.Generic.List<KeyEvent> s_Queue = new System.Collections.Generic.List<KeyEvent>();
		private static readonly System.Collections.Generic.HashSet<KeyCode> s_Held = new System.Collections.Generic.HashSet<KeyCode>();
		private static readonly System.Collections.Generic.HashSet<KeyCode> s_Down = new System.Collections.Generic.HashSet<KeyCode>();
		private static readonly System.Collections.Generic.HashSet<KeyCode> s_Up = new System.Collections.Generic.HashSet<KeyCode>();

		private struct KeyEvent
		{
			public KeyCode key;
			public bool down;
		}

		internal static void queueKey(KeyCode key, bool down)
		{
			s_Queue.Add(new KeyEvent { key = key, down = down });
		}

		/// <summary>Applies the keys the host pressed or released since the last frame.</summary>
		internal static void beginFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			foreach (KeyEvent e in s_Queue)
			{
				if (e.down)
				{
					if (s_Held.Add(e.key)) s_Down.Add(e.key);
				}
				else if (s_Held.Remove(e.key))
				{
					s_Up.Add(e.key);
				}
			}
			s_Queue.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool anyKey { get { return s_Held.Count > 0; } }
		public static bool anyKeyDown { get { return s_Down.Count > 0; } }

		public static bool multiTouchEnabled { get; set; } = true;

		public static bool touchSupported { get; internal set; }

		public static int touchCount { get; internal set; }

		public static Vector3 mousePosition { get; set; }

		public static Vector3 acceleration { get; set; }

		public static bool GetMouseButtonUp(int button)
		{
			return button >= 0 && button <= 2 && s_Up.Contains(KeyCode.Mouse0 + button);
		}
	}

	public static class SystemInfo
	{
		private static string s_DeviceId;

		/// <summary>The machine's name stands for the device model.</summary>
		public static string deviceModel { get { return Environment.MachineName; } }

		/// <summary>A stable id of this machine: the SHA-1 (hex) of /etc/machine-id, or of the machine name where that file is missing.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_DeviceId == null)
				{
					string source = System.IO.File.Exists("/etc/machine-id") ? System.IO.File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
					byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(source));
					s_DeviceId = Convert.ToHexString(hash).ToLowerInvariant();
				}
				return s_DeviceId;
			}
		}
	}
}
