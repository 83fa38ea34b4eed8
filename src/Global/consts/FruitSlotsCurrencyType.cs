/// <summary>
/// 水果老虎机商店的货币类型(GFruitSlotsInfoConfig.shopCurrencyType). The wardrobe slot wheel checks
/// type 4 against the clover currency, so the shamrock is 4.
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
	public const int shamrock = 4;
}
