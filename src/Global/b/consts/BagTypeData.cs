/// <summary>
/// 物品进入背包的途径
/// </summary>
public static class BagTypeData
{
	/// <summary>
	/// 建筑产出
	/// </summary>
	public const int MoneyFromBuilding = 1;
	
	/// <summary>
	/// 任务金币
	/// </summary>
	public const int TaskCoin = 2;
	
	/// <summary>
	/// 繁荣度奖励
	/// </summary>
	public const int MoneyFromProsperity = 3;
}
