/// <summary>
/// 货币增加的途径(按int使用) Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many
/// classes meet in the same calls; these show no number, so this class takes its own range from 80501,
/// clear of every other way class and of the code's literal ways (101..387).
/// </summary>
public enum CurrencyAddType
{
	/// <summary>
	/// 大富翁骰子
	/// </summary>
	AddMillionaireDice = 80501,
}
