/// <summary>
/// UILogicType constants. UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of several
/// classes meet there; the code shows no number for these, so they take their own range from 1011,
/// clear of each other and of the literal logic ids (33..63) of the code.
/// </summary>
public class UILogicType
{
	public const int achievementLifeChip=1011;
	
	public const int achievementMemory=1012;
	
	public const int CommunityDailyTasks=1013;
	
	public const int CommunityInfoUILogic=1014;
}
