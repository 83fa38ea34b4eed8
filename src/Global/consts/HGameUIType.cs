/// <summary>
/// The gift pack group pages. UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public class HGameUIType
{
	public const int GiftPack_Group_FreeAd=66;
	
	public const int GiftPack_Group_GiftBag=47;
	
	public const int GiftPack_Group_GiftPackage1=42;
}
