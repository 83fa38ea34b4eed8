/// <summary>
/// 水果老虎机商店的货币类型(GFruitSlotsInfoConfig.shopCurrencyType)
/// </summary>
public static class FruitSlotsCurrencyType
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int coin = 1;
	
	/// <summary>
	/// 活动货币
	/// </summary>
	public const int activity = 2;
	
	/// <summary>
	/// 三叶草
	/// </summary>
	public const int shamrock = 3;
}
