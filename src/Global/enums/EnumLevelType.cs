/// <summary>
/// 关卡的使用类型(按int使用). The constellation challenge's last stage is GameType.ConstellChallenge (14)
/// and the daily challenge is use type 3 (the store reads the daily challenge data for it); the chest
/// watch shows no number and takes 201, clear of every literal use type.
/// </summary>
public enum EnumLevelType
{
	/// <summary>
	/// 宝箱观看
	/// </summary>
	ChestWatch = 201,
	
	/// <summary>
	/// 星级恶魔关
	/// </summary>
	StarLevekDevil = (int)GameType.ConstellChallenge,
	
	/// <summary>
	/// 每日挑战
	/// </summary>
	DailyChallenge = 3,
}
