/// <summary>
/// 界面逻辑的类型(construct的id) UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public static class EGameUIType
{
	/// <summary>
	/// 主界面
	/// </summary>
	public const int Main = 60;
}
