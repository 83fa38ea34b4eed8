using System;
using UnityEngine;

namespace PeltaLor.manager
{
	/// <summary>
	/// The SDK manager under its second name; each support hands on to GamePlus.manager.SdkMnager's.
	/// </summary>
	public static class SdkMnager
	{
		/// <summary>The manager singleton (GamePlus.manager.SdkMnager's).</summary>
		public static GamePlus.manager.SdkMnager Instance
		{
			get { return GamePlus.manager.SdkMnager.Instance; }
		}

		/// <summary>Rewarded ads.</summary>
		public static class AdsSup
		{
			/// <summary>Records that an ad entrance was shown to the player.</summary>
			public static void LogEntrance(int placement)
			{
				GamePlus.manager.SdkMnager.AdsSup.LogEntrance(placement);
			}
		}

		/// <summary>Firebase push and crash reports.</summary>
		public static class FirebasePush
		{
			/// <summary>Sets a custom key of the crash reports.</summary>
			public static void SetCustomKey(string key, string value)
			{
				GamePlus.manager.SdkMnager.FirebasePush.SetCustomKey(key, value);
			}

			/// <summary>Updates the push topics by the player's level.</summary>
			public static void CheckLv(int lv)
			{
				GamePlus.manager.SdkMnager.FirebasePush.CheckLv(lv);
			}

			/// <summary>Crashes the game on purpose, to test the crash reports.</summary>
			public static void TestCrash()
			{
				GamePlus.manager.SdkMnager.FirebasePush.TestCrash();
			}
		}

		/// <summary>Facebook images.</summary>
		public static class ImageUtil
		{
			/// <summary>Loads the profile picture of a Facebook user.</summary>
			public static void LoadFbImage(string fbId, Action<Sprite> callback)
			{
				GamePlus.manager.SdkMnager.ImageUtil.LoadFbImage(fbId, callback);
			}
		}

		/// <summary>The data platform.</summary>
		public static class thinkData
		{
			/// <summary>Sets a user property.</summary>
			public static void UserSet(string key, object value)
			{
				GamePlus.manager.SdkMnager.thinkData.UserSet(key, value);
			}

			/// <summary>Sets a user property unless it is set already.</summary>
			public static void UserSetOnce(string key, object value)
			{
				GamePlus.manager.SdkMnager.thinkData.UserSetOnce(key, value);
			}
		}
	}
}
