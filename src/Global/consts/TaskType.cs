/// <summary>
/// 任务类型(任务事件的类型,关卡任务的条件)。 Task event types of TaskType and QuestType meet in quest.taskEvent beside the
/// code's literal task types (114..190); these show no number, so each class takes its own range from
/// 1001 (keeping their order), clear of each other and of the literal types.
/// </summary>
public class TaskType
{
	public const int AddCardTotalTimes=1001;
	
	public const int CAIIncomeGet=1002;
	
	public const int CollectCoin=1003;
	
	public const int CostCurrency=1004;
	
	public const int CostCurrencyNum=1005;
	
	public const int DailyChallengeLevelGameBegin=1006;
	
	public const int Fail=1007;
	
	public const int FirstWin=1008;
	
	public const int GameBeginTimes=1009;
	
	public const int GameSuccessTimes=1010;
	
	public const int GetCurrency=1011;
	
	public const int GetDayAchievement=1012;
	
	public const int GetStreakRankClover=1013;
	
	public const int IncomeSum=1014;
	
	public const int LevelLevelChange=1015;
	
	public const int LevelLevelFirstWin=1016;
	
	public const int LevelPassOnceMaxIncome=1017;
	
	public const int MaxStreakSuccess=1018;
	
	public const int MaxStreakSuccessDay=1019;
	
	/// <summary>
	/// 奥运活动任务的功能id(任务刷新回调的注册键)
	/// </summary>
	public const int Olympic_End=1020;
	
	public const int OneHandGetRewardGold=1021;
	
	public const int ShareSuccessTimes=1022;
	
	public const int Success=1023;
	
	public const int task_gameLevels=1024;
	
	public const int UnlockRoleSkinUpperLimit=1025;
}
