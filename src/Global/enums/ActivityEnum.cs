/// <summary>
/// 活动与功能的标识(按int使用). The last win part keeps its streak function 427 back until the player
/// may join activity 412: these are the streak activity and the streak challenge function.
/// </summary>
public enum ActivityEnum
{
	/// <summary>
	/// 连胜活动id
	/// </summary>
	LastWin = 412,
	
	/// <summary>
	/// 连胜挑战功能id
	/// </summary>
	ContinuousChallenge = 427,
}
