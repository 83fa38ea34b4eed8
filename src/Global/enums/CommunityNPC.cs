/// <summary>
/// 社团npc(GCommunityConfig的id, 按int使用)
/// </summary>
public enum CommunityNPC
{
	/// <summary>
	/// 机器人
	/// </summary>
	idRobot = 1,
}
