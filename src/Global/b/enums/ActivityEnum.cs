/// <summary>
/// 活动与功能的标识(按int使用)
/// </summary>
public enum ActivityEnum
{
	/// <summary>
	/// 连胜活动id
	/// </summary>
	LastWin,
	
	/// <summary>
	/// 连胜挑战功能id
	/// </summary>
	ContinuousChallenge,
}
