/// <summary>
/// 货币消耗的途径(按int使用) Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many
/// classes meet in the same calls; these show no number, so this class takes its own range from 80801,
/// clear of every other way class and of the code's literal ways (101..387).
/// </summary>
public enum CurrencyCostType
{
	/// <summary>
	/// 主线关卡收集
	/// </summary>
	MainLevelCollect = 80801,
}
