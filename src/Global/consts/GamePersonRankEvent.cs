/// <summary>
/// 个人排行的玩家事件
/// </summary>
public static class GamePersonRankEvent
{
	/// <summary>
	/// 刷新次数变化
	/// </summary>
	public const int personRankReloadCountChange = 648;
	
	/// <summary>
	/// 领奖完成
	/// </summary>
	public const int personRankRewardReceiveCompleted = 649;
}
