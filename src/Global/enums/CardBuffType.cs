/// <summary>
/// 牌的buff类型(按int使用). The code shows no number for it: it takes 36, clear of every literal buff id (1 is
/// the rewind buff).
/// </summary>
public enum CardBuffType
{
	/// <summary>
	/// 人工傻瓜牌
	/// </summary>
	ArtificialFool = 36,
}
