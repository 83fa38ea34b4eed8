// Stand-in for the iOS App Tracking Transparency plugin (AppTrackingAuthorization): no tracking prompt runs off the device, so the status stays "not determined" and the advertising id is not available.

/// <summary>The App Tracking Transparency state of the app.</summary>
public class AppTrackingAuthorization
{
	/// <summary>The one instance.</summary>
	public static AppTrackingAuthorization Instance { get; } = new AppTrackingAuthorization();

	/// <summary>Status as the iOS tracking manager gives it: 0 not determined, 1 restricted, 2 denied, 3 authorized.</summary>
	private int _status;

	/// <summary>Whether tracking is authorized, so the advertising id (IDFA) can be read.</summary>
	public bool AttStatus()
	{
		return _status == 3;
	}
}
