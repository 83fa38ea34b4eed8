/// <summary>
/// 界面逻辑的类型(construct的id) UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public static class GGameUILogicType
{
	/// <summary>
	/// 成长基金礼包
	/// </summary>
	public const int giftPackGroupGrowthFundUI = 45;
	
	/// <summary>
	/// 礼包4(世界)
	/// </summary>
	public const int giftPackGroupGiftPackage4WorldUI = 51;
}
