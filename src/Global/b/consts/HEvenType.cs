/// <summary>
/// 大富翁的玩家事件
/// </summary>
public static class HEvenType
{
	/// <summary>
	/// 地图更新
	/// </summary>
	public const int monoplyMapUpdate = 9032;
	
	/// <summary>
	/// 积分奖励更新(参数为奖励序号)
	/// </summary>
	public const int monoplyPointsRewardUpdate = 9033;
}
