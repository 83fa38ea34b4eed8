/// <summary>
/// 多核玩法里货币与物品变化的途径 Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many
/// classes meet in the same calls; these show no number, so this class takes its own range from 81201,
/// clear of every other way class and of the code's literal ways (101..387).
/// </summary>
public static class GuideGameSubType
{
	/// <summary>
	/// 多核关卡消耗
	/// </summary>
	public const int MultiCoreLevelConsume = 81201;
	
	/// <summary>
	/// 多核关卡完成
	/// </summary>
	public const int MultiCoreLevelFinish = 81202;
	
	/// <summary>
	/// 多核关卡物品奖励
	/// </summary>
	public const int MultiCoreLevelItemReward = 81203;
	
	/// <summary>
	/// 多核问卷奖励
	/// </summary>
	public const int MultiCoreQuestionnaireReward = 81204;
}
