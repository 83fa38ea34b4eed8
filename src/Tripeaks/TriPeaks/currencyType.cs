namespace TriPeaks
{
	/// <summary>
	/// Currency ids.
	/// </summary>
	public static class currencyType
	{
		public const int GOLD = global::CurrencyType.GOLD;
	}
}
