using ShineEngine;

/// <summary>
/// 奖励数据(奖励配置给出的内容:固定物品组与随机物品组)
/// </summary>
public class RewardData:BaseConfig
{
	/// <summary>
	/// items
	/// </summary>
	public DIntData[] items;

	/// <summary>
	/// random list id
	/// </summary>
	public int randomListID;
}
