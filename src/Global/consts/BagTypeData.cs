/// <summary>
/// 物品进入背包的途径 Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many
/// classes meet in the same calls; these show no number, so this class takes its own range from 80301,
/// clear of every other way class and of the code's literal ways (101..387).
/// </summary>
public static class BagTypeData
{
	/// <summary>
	/// 建筑产出
	/// </summary>
	public const int MoneyFromBuilding = 80301;
	
	/// <summary>
	/// 任务金币
	/// </summary>
	public const int TaskCoin = 80302;
	
	/// <summary>
	/// 繁荣度奖励
	/// </summary>
	public const int MoneyFromProsperity = 80303;
}
