using System;

namespace GamePlus.support
{
	/// <summary>
	/// Google sign-in support: the event the sign-in raises.
	/// </summary>
	public static class GoogleSignInSup
	{
		/// <summary>Raised when a sign-in ended: true when it succeeded.</summary>
		public static event Action<bool> loginResult;

		/// <summary>Raises loginResult.</summary>
		internal static void raiseResult(bool result)
		{
			loginResult?.Invoke(result);
		}
	}
}
