/// <summary>
/// 界面逻辑的类型(construct的id)
/// </summary>
public static class GGameUILogicType
{
	/// <summary>
	/// 成长基金礼包
	/// </summary>
	public const int giftPackGroupGrowthFundUI = 1;
	
	/// <summary>
	/// 礼包4(世界)
	/// </summary>
	public const int giftPackGroupGiftPackage4WorldUI = 2;
}
