/// <summary>
/// 货币id
/// </summary>
public static class GCurrencyType
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int Gold = CurrencyType.Gold;
	
	/// <summary>
	/// 三叶草
	/// </summary>
	public const int Clover = CurrencyType.Clover;
	
	/// <summary>
	/// 货币类型的数量上限
	/// </summary>
	public const int size = 100;
}
