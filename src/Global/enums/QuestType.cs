/// <summary>
/// QuestType constants. Task event types of TaskType and QuestType meet in quest.taskEvent beside the
/// code's literal task types (114..190); these show no number, so each class takes its own range from
/// 1101 (keeping their order), clear of each other and of the literal types.
/// </summary>
public class QuestType
{
	public const int ACHIEVEMENT_TASK=1101;
	
	public const int BUILD_SUB_TASK_COMPLETE=1102;
	
	public const int BUILD_TASK_COMPLETE=1103;
	
	public const int Community=1104;
	
	public const int COMPLETE_BUILDING_COIN=1105;
	
	public const int Invite=1106;
	
	public const int PROSPERITY_COMPLETE=1107;
}
