/// <summary>
/// 商店的类型(按int使用)
/// </summary>
public enum GMarket
{
	/// <summary>
	/// 特权礼包
	/// </summary>
	SHOP_GiftPrerogative = 1,
}
