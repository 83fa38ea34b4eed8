using System.Collections.Generic;
using System.Globalization;

namespace Assets.GamePlus.utils
{
	/// <summary>
	/// The calls into the device's native side (clipboard, notifications, push tags, region). This
	/// build has no native side: what is asked of it is kept here, and notifications stay off.
	/// </summary>
	public static class NativeUtils
	{
		private static readonly List<string> _pushTags = new List<string>();

		/// <summary>The text last copied.</summary>
		public static string clipboard { get; private set; } = "";

		/// <summary>Whether the notifications were set up.</summary>
		public static bool notificationInited { get; private set; }

		/// <summary>How many times the system's notification settings were asked to open.</summary>
		public static int notificationSettingsOpened { get; private set; }

		/// <summary>Copies a text to the clipboard.</summary>
		public static void CopyText(string text)
		{
			clipboard = text ?? "";
		}

		/// <summary>The flavor the build was made as; a build without a native side has none ("").</summary>
		public static string GetFlavor()
		{
			return "";
		}

		/// <summary>The two-letter code of the device's region.</summary>
		public static string getCountryCode()
		{
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}

		/// <summary>Sets up the notifications.</summary>
		public static void InitNotification()
		{
			notificationInited = true;
		}

		/// <summary>
		/// Whether the player allowed notifications; without a native side none are allowed.
		/// </summary>
		public static bool IsPushNotificationOpen()
		{
			return false;
		}

		/// <summary>Opens the system's notification settings of the game.</summary>
		public static void OpenSetNotification()
		{
			notificationSettingsOpened++;
		}

		/// <summary>Binds the device's push token to a tag.</summary>
		public static void bindXGTokenWithTag(string tag)
		{
			_pushTags.Add(tag);
		}
	}
}
