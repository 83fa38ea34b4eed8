/// <summary>
/// 关卡物品表的类型(GGameLevelItemConfig.getIDByTypeParam的类型, 按int使用)
/// </summary>
public enum GGameLevelItemType
{
	/// <summary>
	/// 普通牌
	/// </summary>
	NormalCard = 1,
	
	/// <summary>
	/// 特殊牌
	/// </summary>
	SpeciallCard = 2,
}
