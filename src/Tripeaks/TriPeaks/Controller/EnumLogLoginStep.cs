namespace TriPeaks.Controller
{
	/// <summary>
	/// Steps of the login process, as the logs record them.
	/// </summary>
	public static class EnumLogLoginStep
	{
		public const int clickbtn = 1;
	}
}
