// Stand-in for the Sign in with Apple Unity plugin (AppleAuth.AppleAuthManager): the native sign-in exists only on Apple platforms.
using System;

namespace AppleAuth
{
	/// <summary>Entry point of Sign in with Apple.</summary>
	public class AppleAuthManager
	{
		/// <summary>Whether the running platform has Sign in with Apple: iOS, tvOS and macOS.</summary>
		public static bool IsCurrentPlatformSupported
		{
			get
			{
				return OperatingSystem.IsIOS() || OperatingSystem.IsTvOS() || OperatingSystem.IsMacOS() || OperatingSystem.IsMacCatalyst();
			}
		}
	}
}
