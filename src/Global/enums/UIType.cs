/// <summary>
/// UIType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class UIType
{
	public const int AchievementGroupAchievement=1;
	
	public const int AchievementGroupCareer=2;
	
	public const int achievementGroupUILogic=3;
	
	public const int bagGroupUILogic=4;
	
	public const int functionGroupSetCommonUILogic=5;
	
	public const int Manual=6;
}
