/// <summary>
/// 获得物品的来源(按int使用)
/// </summary>
public enum AddItemSource
{
	/// <summary>
	/// 奖励
	/// </summary>
	REWARD = 1,
}
