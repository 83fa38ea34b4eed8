/// <summary>
/// 活动相关的常量
/// </summary>
public static class ActivityC
{
	/// <summary>
	/// 成长基金的充值类型(rmb商店表的type)
	/// </summary>
	public const int GrowthFundChargeType = 20;
}
