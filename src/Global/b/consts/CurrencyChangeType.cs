/// <summary>
/// 货币变化的途径
/// </summary>
public static class CurrencyChangeType
{
	/// <summary>
	/// 建筑星星任务
	/// </summary>
	public const int buildStarTask = 1;
	
	/// <summary>
	/// 建筑收获
	/// </summary>
	public const int buildHarvest = 2;
	
	/// <summary>
	/// 更换建筑皮肤
	/// </summary>
	public const int changeBuildSkin = 3;
}
