/// <summary>
/// pk界面监听的玩家事件(即PkPart派发的事件)
/// </summary>
public static class GameEvents
{
	/// <summary>
	/// 开始新一轮pk
	/// </summary>
	public const int Pk_ReceivePkSuccess = GameEventType.PkRoundFresh;
	
	/// <summary>
	/// pk领奖返回
	/// </summary>
	public const int Pk_RewardSuccess = GameEventType.PkRewardBack;
}
