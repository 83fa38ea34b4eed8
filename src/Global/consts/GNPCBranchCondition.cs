/// <summary>
/// npc支线的解锁条件类型(代码注释给出的值)
/// </summary>
public static class GNPCBranchCondition
{
	/// <summary>
	/// 玩家等级
	/// </summary>
	public const int PlayerLv = 100;
	
	/// <summary>
	/// 套装
	/// </summary>
	public const int SetCondition = 103;
}
