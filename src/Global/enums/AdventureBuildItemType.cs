/// <summary>
/// 冒险建筑物品的类型(GAdventureItemConfig.adventrueBuildItemType)
/// </summary>
public enum AdventureBuildItemType
{
	/// <summary>
	/// 收集物
	/// </summary>
	CollectionItem = 1,
	
	/// <summary>
	/// 奖励
	/// </summary>
	Reward = 2,
}
