namespace TriPeaks.Controller
{
	/// <summary>
	/// What a Facebook sign-in is done for.
	/// </summary>
	public enum Fboperate
	{
		Bind,
		Login
	}
}
