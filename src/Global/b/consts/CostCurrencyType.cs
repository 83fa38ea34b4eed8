/// <summary>
/// 货币变化的途径
/// </summary>
public static class CostCurrencyType
{
	/// <summary>
	/// 建筑升级
	/// </summary>
	public const int BUILDING_UPLEVEL = 1;
	
	/// <summary>
	/// 建筑换皮升级
	/// </summary>
	public const int BUILDING_UPGRADE = 2;
}
