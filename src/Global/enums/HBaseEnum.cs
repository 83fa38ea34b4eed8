/// <summary>
/// 基础枚举
/// </summary>
public static class HBaseEnum
{
	/// <summary>
	/// 回忆的类型(按int使用)
	/// </summary>
	public enum MemoryType
	{
		/// <summary>
		/// 默认
		/// </summary>
		Default,
		
		/// <summary>
		/// 形式回忆
		/// </summary>
		FormalityMyselfMemory,
		
		/// <summary>
		/// 中心回忆
		/// </summary>
		hubMyselfMemory,
		
		/// <summary>
		/// npc支线回忆
		/// </summary>
		NPCBranchMyselfMemory,
		
		/// <summary>
		/// 星座活动回忆
		/// </summary>
		ConstellationActivityMyselfMemory,
		
		/// <summary>
		/// 星座回忆
		/// </summary>
		ConselationMyselfMemory,
	}
}
