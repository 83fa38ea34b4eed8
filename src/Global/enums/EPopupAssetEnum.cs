/// <summary>
/// 弹窗界面逻辑的id(按int使用) UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public enum EPopupAssetEnum
{
	/// <summary>
	/// 回归礼包
	/// </summary>
	GiftPackGroup_WelcomeBack = 55,
}
