using System.Collections.Generic;

/// <summary>
/// 初始化集卡数据时收集关卡掉落物品配置用
/// </summary>
public class DropItemCollectClosure
{
	/// <summary>
	/// 收集到的配置
	/// </summary>
	public List<GLevelDropItemConfig> configs;
	
	/// <summary>
	/// 收集一条配置
	/// </summary>
	public void onDropItemConfig(GLevelDropItemConfig config)
	{
		configs.Add(config);
	}
}
