using UnityEngine;

namespace GamePlus.utils
{
	/// <summary>
	/// Device helpers: the device's id and small values kept on the device.
	/// </summary>
	public static class DeviceUtils
	{
		/// <summary>PlayerPrefs key of the device's id.</summary>
		private const string UuidKey = "device_uuid";

		/// <summary>
		/// The id of this device: made once from the system's device id (or a new guid where the
		/// system has none) and kept, so it stays the same across runs.
		/// </summary>
		public static string GetUuid()
		{
			string uuid = PlayerPrefs.GetString(UuidKey, "");
			if (string.IsNullOrEmpty(uuid))
			{
				uuid = SystemInfo.deviceUniqueIdentifier;
				if (string.IsNullOrEmpty(uuid))
				{
					uuid = System.Guid.NewGuid().ToString("N");
				}
				saveData(UuidKey, uuid);
			}
			return uuid;
		}

		/// <summary>
		/// Keeps a value on the device under a key.
		/// </summary>
		public static void saveData(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
			PlayerPrefs.Save();
		}
	}
}
