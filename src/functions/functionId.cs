namespace src.functions
{
	/// <summary>
	/// Function ids the analytics events carry.
	/// </summary>
	public static class functionId
	{
		public const int UNDEFINED = 0;
	}
}
