namespace GEnum
{
	/// <summary>
	/// Currency ids.
	/// </summary>
	public static class CurrencyId
	{
		public const int Diamond = 1;
	}
}
