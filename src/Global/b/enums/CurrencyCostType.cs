/// <summary>
/// 货币消耗的途径(按int使用)
/// </summary>
public enum CurrencyCostType
{
	/// <summary>
	/// 主线关卡收集
	/// </summary>
	MainLevelCollect = 1,
}
