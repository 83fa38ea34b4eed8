/// <summary>
/// 物品使用动作类型(ItemConfig.isActionType),数值同HAwesomeItemUI里的写法
/// </summary>
public static class ActionType
{
	/// <summary>
	/// 挖矿美元(飞向挖矿奖励界面的美元位置)
	/// </summary>
	public const int ExcavateMetal=147;
	
	/// <summary>
	/// 挖宝迷宫道具(飞向挖宝迷宫的道具位置)
	/// </summary>
	public const int ExcavateTreasure=149;
}
