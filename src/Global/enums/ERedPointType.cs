/// <summary>
/// diy收集的红点类型(按int使用)
/// </summary>
public enum ERedPointType
{
	/// <summary>
	/// 装饰物品
	/// </summary>
	DecorateItem = 1,
}
