/// <summary>
/// 牌局操作的类型(按int使用)
/// </summary>
public enum EnumOperate
{
	/// <summary>
	/// 点击牌
	/// </summary>
	ClickCard = 1,
}
