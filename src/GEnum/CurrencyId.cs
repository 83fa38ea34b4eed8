namespace GEnum
{
	/// <summary>
	/// Currency ids. The diamond is the clover (star) currency 10: building tasks' star cost is checked
	/// against it.
	/// </summary>
	public static class CurrencyId
	{
		public const int Diamond = 10;
	}
}
