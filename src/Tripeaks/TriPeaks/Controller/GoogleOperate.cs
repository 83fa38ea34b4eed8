namespace TriPeaks.Controller
{
	/// <summary>
	/// What a Google sign-in is done for.
	/// </summary>
	public enum GoogleOperate
	{
		Bind,
		Login
	}
}
