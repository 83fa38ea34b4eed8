/// <summary>
/// 大富翁的玩家事件: the monopoly screen listens to them as PlayerEvent.ACTIVITY_INIT (its map loaded) and
/// PlayerEvent.FUSION_RECEIVE_REWARD (a points reward got), so they take those ids.
/// </summary>
public static class HEvenType
{
	/// <summary>
	/// 地图更新
	/// </summary>
	public const int monoplyMapUpdate = PlayerEvent.ACTIVITY_INIT;
	
	/// <summary>
	/// 积分奖励更新(参数为奖励序号)
	/// </summary>
	public const int monoplyPointsRewardUpdate = PlayerEvent.FUSION_RECEIVE_REWARD;
}
