namespace TriPeaks.Controller
{
	/// <summary>
	/// What an Apple sign-in is done for.
	/// </summary>
	public enum AppleOperate
	{
		Bind,
		Login
	}
}
