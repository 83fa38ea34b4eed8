/// <summary>
/// 货币变化的途径 Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many classes
/// meet in the same calls; these show no number, so this class takes its own range from 80701, clear of
/// every other way class and of the code's literal ways (101..387).
/// </summary>
public static class CurrencyChangeType
{
	/// <summary>
	/// 建筑星星任务
	/// </summary>
	public const int buildStarTask = 80701;
	
	/// <summary>
	/// 建筑收获
	/// </summary>
	public const int buildHarvest = 80702;
	
	/// <summary>
	/// 更换建筑皮肤
	/// </summary>
	public const int changeBuildSkin = 80703;
}
