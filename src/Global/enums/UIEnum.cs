/// <summary>
/// UIEnum constants. UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public class UIEnum
{
	public const int AdventureEnergyGiftPack=67;
	
	public const int AdventureEnergyTask=68;
}
