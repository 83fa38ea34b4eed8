/// <summary>
/// 多核玩法里货币与物品变化的途径
/// </summary>
public static class GuideGameSubType
{
	/// <summary>
	/// 多核关卡消耗
	/// </summary>
	public const int MultiCoreLevelConsume = 1;
	
	/// <summary>
	/// 多核关卡完成
	/// </summary>
	public const int MultiCoreLevelFinish = 2;
	
	/// <summary>
	/// 多核关卡物品奖励
	/// </summary>
	public const int MultiCoreLevelItemReward = 3;
	
	/// <summary>
	/// 多核问卷奖励
	/// </summary>
	public const int MultiCoreQuestionnaireReward = 4;
}
