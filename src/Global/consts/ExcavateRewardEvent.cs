/// <summary>
/// 挖掘奖励的玩家事件
/// </summary>
public static class ExcavateRewardEvent
{
	/// <summary>
	/// 奖池重置
	/// </summary>
	public const int ResetRewardPool = 9017;
	
	/// <summary>
	/// 挖掘结果(参数为奖励)
	/// </summary>
	public const int ExcavateResult = 9018;
	
	/// <summary>
	/// 刷新美元数(参数为美元数)
	/// </summary>
	public const int RefreshUSD = 9019;
	
	/// <summary>
	/// 领取奖励(参数为积分)
	/// </summary>
	public const int GotReward = 9020;
}
