/// <summary>
/// 活动类型(按int使用)
/// </summary>
public enum ActivityTypeEnum
{
	/// <summary>
	/// 冒险每日广告
	/// </summary>
	AdventureAdDaily = 1,
	
	/// <summary>
	/// 广告任务活动
	/// </summary>
	AdTaskEvent = 2,
}
