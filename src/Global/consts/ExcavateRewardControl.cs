/// <summary>
/// 挖掘奖励界面监听的玩家事件(即ExcavateRewardPart派发的ExcavateRewardEvent)
/// </summary>
public static class ExcavateRewardControl
{
	/// <summary>
	/// 领取奖励
	/// </summary>
	public const int ExcavateRewardGotReward = ExcavateRewardEvent.GotReward;
	
	/// <summary>
	/// 挖掘结果
	/// </summary>
	public const int ExcavateReward = ExcavateRewardEvent.ExcavateResult;
	
	/// <summary>
	/// 刷新美元数
	/// </summary>
	public const int ExcavateRewardRefreshUSD = ExcavateRewardEvent.RefreshUSD;
	
	/// <summary>
	/// 奖池重置
	/// </summary>
	public const int ExcavateRewardReset = ExcavateRewardEvent.ResetRewardPool;
}
