/// <summary>
/// UIType constants. UI logic ids (GameUILogicBase.construct, UILogicConfig keys): each takes
/// the number of the page its caller constructs in HUILogicType, as the sibling pages pass them as
/// literals (HGameInnerBottomUILogic construct(33), HBagGroupFurnitureUILogic construct(37)).
/// </summary>
public class UIType
{
	public const int AchievementGroupAchievement=53;
	
	public const int AchievementGroupCareer=52;
	
	public const int achievementGroupUILogic=57;
	
	public const int bagGroupUILogic=56;
	
	public const int functionGroupSetCommonUILogic=38;
	
	public const int Manual=35;
}
