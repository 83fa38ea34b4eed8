/// <summary>
/// 货币增加的途径(按int使用)
/// </summary>
public enum CurrencyAddType
{
	/// <summary>
	/// 大富翁骰子
	/// </summary>
	AddMillionaireDice = 1,
}
