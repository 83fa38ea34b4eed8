/// <summary>
/// 购买的来源(按int使用)
/// </summary>
public enum EPurchaseSource
{
	/// <summary>
	/// 装饰物品
	/// </summary>
	DECORATEITEM = 1,
}
