namespace PeltaLor.utils
{
	/// <summary>
	/// Device helpers under their second name; each hands on to GamePlus.utils.DeviceUtils.
	/// </summary>
	public static class DeviceUtils
	{
		/// <summary>Keeps a value on the device under a key.</summary>
		public static void saveData(string key, string value)
		{
			GamePlus.utils.DeviceUtils.saveData(key, value);
		}
	}
}
