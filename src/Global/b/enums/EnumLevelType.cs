/// <summary>
/// 关卡的使用类型(按int使用)
/// </summary>
public enum EnumLevelType
{
	/// <summary>
	/// 宝箱观看
	/// </summary>
	ChestWatch = 1,
	
	/// <summary>
	/// 星级恶魔关
	/// </summary>
	StarLevekDevil = 2,
	
	/// <summary>
	/// 每日挑战
	/// </summary>
	DailyChallenge = 3,
}
