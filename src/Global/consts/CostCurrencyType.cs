/// <summary>
/// 货币变化的途径 Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many classes
/// meet in the same calls; these show no number, so this class takes its own range from 80401, clear of
/// every other way class and of the code's literal ways (101..387).
/// </summary>
public static class CostCurrencyType
{
	/// <summary>
	/// 建筑升级
	/// </summary>
	public const int BUILDING_UPLEVEL = 80401;
	
	/// <summary>
	/// 建筑换皮升级
	/// </summary>
	public const int BUILDING_UPGRADE = 80402;
}
