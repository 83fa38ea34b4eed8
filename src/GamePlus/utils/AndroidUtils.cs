using UnityEngine;

namespace GamePlus.utils
{
	/// <summary>
	/// Android helpers.
	/// </summary>
	public static class AndroidUtils
	{
		/// <summary>
		/// Leaves the game.
		/// </summary>
		public static void ExiteGame()
		{
			Application.Quit();
		}

		/// <summary>
		/// Whether an app package is installed. Packages exist only on an Android device, and this
		/// build carries no Android bridge to ask the package manager through; so no package is
		/// reported installed.
		/// </summary>
		public static bool IsAppInstalled(string packageName)
		{
			return false;
		}

		/// <summary>
		/// Tests the report of an "application not responding": blocks the main thread for longer
		/// than the system waits (ten seconds).
		/// </summary>
		public static void TestAnr()
		{
			System.Threading.Thread.Sleep(10000);
		}
	}
}
