/// <summary>
/// 冒险的清除方式(按int使用)
/// </summary>
public enum AdventureClearType
{
	/// <summary>
	/// 按物品
	/// </summary>
	ByItem = 1,
	
	/// <summary>
	/// 按收集
	/// </summary>
	ByCollection = 2,
	
	/// <summary>
	/// 按收集物时间
	/// </summary>
	ByCollectionItemTime = 3,
}
