/// <summary>
/// 通用物品的二级类型(按int使用)
/// </summary>
public enum BaseCommonItemEnum
{
	/// <summary>
	/// 金币
	/// </summary>
	Gold = 1,
}
