/// <summary>
/// 通行证界面监听的玩家事件(即BattlePassProPart等派发的事件号)
/// </summary>
public static class GameRequestType
{
	/// <summary>
	/// 领取阶段奖励(参数为奖励列表)
	/// </summary>
	public const int BattlePassProGainStageReward = 766;
	
	/// <summary>
	/// 领取特殊宝箱奖励(参数为奖励列表)
	/// </summary>
	public const int BattlePassProReceiveLoopBoxReward = 767;
	
	/// <summary>
	/// 一键领取(参数为奖励列表)
	/// </summary>
	public const int BattlePassProOneKeyGainReward = 768;
	
	/// <summary>
	/// 购买高级通行证(参数为功能id)
	/// </summary>
	public const int BattlePassProBuyVip = 769;
	
	/// <summary>
	/// 活动关闭(参数为活动id)
	/// </summary>
	public const int ActivityClose = 41;
}
