/// <summary>
/// QuestType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class QuestType
{
	public const int ACHIEVEMENT_TASK=1;
	
	public const int BUILD_SUB_TASK_COMPLETE=2;
	
	public const int BUILD_TASK_COMPLETE=3;
	
	public const int Community=4;
	
	public const int COMPLETE_BUILDING_COIN=5;
	
	public const int Invite=6;
	
	public const int PROSPERITY_COMPLETE=7;
}
