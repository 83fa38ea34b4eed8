/// <summary>
/// 噩梦关卡的类型(GNightmareConfig.nightmareType, 按int使用)
/// </summary>
public enum ENightmareType
{
	/// <summary>
	/// 普通
	/// </summary>
	NORMAL = 1,
	
	/// <summary>
	/// 绵羊
	/// </summary>
	SHEEP = 2,
	
	/// <summary>
	/// 翻牌
	/// </summary>
	FLIPCARD = 3,
	
	/// <summary>
	/// 选择
	/// </summary>
	CHOOSE = 4,
}
