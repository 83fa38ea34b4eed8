/// <summary>
/// 货币id
/// </summary>
public static class CurrencyIndex
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int Gold = CurrencyType.Gold;
}
