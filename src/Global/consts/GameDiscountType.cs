/// <summary>
/// 折扣的类型(getDiscount)
/// </summary>
public static class GameDiscountType
{
	/// <summary>
	/// 多核进入金币消耗
	/// </summary>
	public const int MultiCoreEnterCoin = 1;
}
