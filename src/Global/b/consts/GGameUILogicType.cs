/// <summary>
/// 界面逻辑的类型(construct的id) UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of several
/// classes meet there; the code shows no number for these, so they take their own range from 1061,
/// clear of each other and of the literal logic ids (33..63) of the code.
/// </summary>
public static class GGameUILogicType
{
	/// <summary>
	/// 成长基金礼包
	/// </summary>
	public const int giftPackGroupGrowthFundUI = 1061;
	
	/// <summary>
	/// 礼包4(世界)
	/// </summary>
	public const int giftPackGroupGiftPackage4WorldUI = 1062;
}
