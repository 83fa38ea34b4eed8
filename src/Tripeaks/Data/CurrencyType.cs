namespace Tripeaks.Data
{
	/// <summary>
	/// Currency ids.
	/// </summary>
	public static class CurrencyType
	{
		public const int GOLD = global::CurrencyType.GOLD;
	}
}
