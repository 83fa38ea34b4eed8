/// <summary>
/// UILogicType constants. UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public class UILogicType
{
	public const int achievementLifeChip=65;
	
	public const int achievementMemory=54;
	
	public const int CommunityDailyTasks=64;
	
	public const int CommunityInfoUILogic=59;
}
