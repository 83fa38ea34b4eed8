/// <summary>
/// 冒险中的npc(按int使用)
/// </summary>
public enum AdventureNpcId
{
	/// <summary>
	/// 上方npc
	/// </summary>
	NpcUpper = 1,
}
