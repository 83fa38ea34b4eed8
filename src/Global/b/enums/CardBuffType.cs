/// <summary>
/// 牌的buff类型(按int使用)
/// </summary>
public enum CardBuffType
{
	/// <summary>
	/// 人工傻瓜牌
	/// </summary>
	ArtificialFool = 1,
}
