/// <summary>
/// UILogicType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class UILogicType
{
	public const int achievementLifeChip=1;
	
	public const int achievementMemory=2;
	
	public const int CommunityDailyTasks=3;
	
	public const int CommunityInfoUILogic=4;
}
