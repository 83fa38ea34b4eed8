/// <summary>
/// 大富翁格子的功能类型(按int使用)
/// </summary>
public enum CubeFunctionType
{
	/// <summary>
	/// 奖励
	/// </summary>
	reward = 1,
	
	/// <summary>
	/// 关卡传送
	/// </summary>
	levelTransfer = 2,
	
	/// <summary>
	/// 普通格子奖励
	/// </summary>
	normalCubeReward = 3,
}
