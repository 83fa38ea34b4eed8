/// <summary>
/// 礼包组界面的页签类型(HGiftPackGroupUI.Open)
/// </summary>
public static class GiftType
{
	/// <summary>
	/// 存钱罐
	/// </summary>
	public const int Piggy = 1;
}
