/// <summary>
/// 货币类型
/// </summary>
public static class EquipType
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int COIN = CurrencyType.Coin;
}
