/// <summary>
/// The bag pages. UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public class UIPartID
{
	public const int BagGroupTokenUI=36;
}
