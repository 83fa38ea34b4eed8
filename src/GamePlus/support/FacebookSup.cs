using System;
using Facebook.Unity;

namespace GamePlus.support
{
	/// <summary>
	/// Facebook sign-in support: the events the sign-in raises. SdkMnager.FacebookSup starts the
	/// sign-in and raises them.
	/// </summary>
	public static class FacebookSup
	{
		/// <summary>Raised when a sign-in succeeded, with the result of the sign-in.</summary>
		public static event Action<IResult> FbLoginHandler;

		/// <summary>Raised when a sign-in failed, with the reason.</summary>
		public static event Action<string> OnFbLoginFail;

		/// <summary>Raised when the player signed out.</summary>
		public static event Action FbLogoutHandler;

		/// <summary>Whether the player is signed in to Facebook.</summary>
		public static bool IsLoggedIn { get; private set; }

		/// <summary>Raises OnFbLoginFail.</summary>
		internal static void raiseLoginFail(string reason)
		{
			OnFbLoginFail?.Invoke(reason);
		}

		/// <summary>Marks the player signed out and raises FbLogoutHandler.</summary>
		internal static void raiseLogout()
		{
			IsLoggedIn = false;
			FbLogoutHandler?.Invoke();
		}
	}
}
