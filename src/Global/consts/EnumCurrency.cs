/// <summary>
/// 货币变化事件里的货币类型
/// </summary>
public static class EnumCurrency
{
	/// <summary>
	/// 星星
	/// </summary>
	public const int STAR = CurrencyType.Star;
	
	/// <summary>
	/// 体力
	/// </summary>
	public const int ENERGY = 1001;
	
	/// <summary>
	/// 转盘商店
	/// </summary>
	public const int SPIN_SHOP = 1002;
	
	/// <summary>
	/// 橡果
	/// </summary>
	public const int ACORN = 1003;
	
	/// <summary>
	/// 蜜蜂体力
	/// </summary>
	public const int BEE_ENERGY = 1004;
}
