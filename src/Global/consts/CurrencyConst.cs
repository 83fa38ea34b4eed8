/// <summary>
/// 货币id
/// </summary>
public static class CurrencyConst
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int GOLD = CurrencyType.GOLD;
}
