/// <summary>
/// 任务类型(任务事件的类型,关卡任务的条件)。The code shows no numbers for them: they are numbered
/// in name order from 1, so that each is distinct, none is 0 and none meets the literal task types
/// (100 and up) that the quest part handles.
/// </summary>
public class TaskType
{
	public const int AddCardTotalTimes=1;
	
	public const int CAIIncomeGet=2;
	
	public const int CollectCoin=3;
	
	public const int CostCurrency=4;
	
	public const int CostCurrencyNum=5;
	
	public const int DailyChallengeLevelGameBegin=6;
	
	public const int Fail=7;
	
	public const int FirstWin=8;
	
	public const int GameBeginTimes=9;
	
	public const int GameSuccessTimes=10;
	
	public const int GetCurrency=11;
	
	public const int GetDayAchievement=12;
	
	public const int GetStreakRankClover=13;
	
	public const int IncomeSum=14;
	
	public const int LevelLevelChange=15;
	
	public const int LevelLevelFirstWin=16;
	
	public const int LevelPassOnceMaxIncome=17;
	
	public const int MaxStreakSuccess=18;
	
	public const int MaxStreakSuccessDay=19;
	
	/// <summary>
	/// 奥运活动任务的功能id(任务刷新回调的注册键)
	/// </summary>
	public const int Olympic_End=20;
	
	public const int OneHandGetRewardGold=21;
	
	public const int ShareSuccessTimes=22;
	
	public const int Success=23;
	
	public const int task_gameLevels=24;
	
	public const int UnlockRoleSkinUpperLimit=25;
}
