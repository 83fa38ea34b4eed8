/// <summary>
/// UIType constants. UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of several classes
/// meet there; the code shows no number for these, so they take their own range from 1001, clear of
/// each other and of the literal logic ids (33..63) of the code.
/// </summary>
public class UIType
{
	public const int AchievementGroupAchievement=1001;
	
	public const int AchievementGroupCareer=1002;
	
	public const int achievementGroupUILogic=1003;
	
	public const int bagGroupUILogic=1004;
	
	public const int functionGroupSetCommonUILogic=1005;
	
	public const int Manual=1006;
}
