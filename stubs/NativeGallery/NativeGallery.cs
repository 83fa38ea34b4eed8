// Stand-in for the NativeGallery plugin (NativeGallery): the phone's photo gallery. This is no phone: as the plugin does on a desktop platform, permission needs no asking and the picker returns no file.
using UnityEngine;

/// <summary>Access to the device gallery.</summary>
public static class NativeGallery
{
	public enum Permission
	{
		Denied = 0,
		Granted = 1,
		ShouldAsk = 2,
	}

	public enum PermissionType
	{
		Read = 0,
		Write = 1,
	}

	/// <summary>Called with the picked file's path, or null when nothing was picked.</summary>
	public delegate void MediaPickCallback(string path);

	/// <summary>Whether the app may use the gallery. A desktop platform has no gallery permission, so it is granted.</summary>
	public static Permission CheckPermission(PermissionType permissionType)
	{
		return Permission.Granted;
	}

	/// <summary>Opens the app's settings page; a desktop platform has none, so this only logs.</summary>
	public static void OpenSettings()
	{
		Debug.Log("NativeGallery: no app settings page on this platform");
	}

	/// <summary>Lets the user pick an image. There is no gallery picker here, so the callback gets null (nothing picked).</summary>
	public static Permission GetImageFromGallery(MediaPickCallback callback, string title = "", string mime = "image/*")
	{
		Permission result = CheckPermission(PermissionType.Read);
		if (result == Permission.Granted && callback != null)
		{
			callback(null);
		}
		return result;
	}
}
