/// <summary>
/// 拼图活动的活动id(按int使用)
/// </summary>
public enum ActivityKeyEnum
{
	/// <summary>
	/// 拼图活动1
	/// </summary>
	PUZZLE_GAME1_ACTIVITY_ID = 1,
	
	/// <summary>
	/// 拼图活动2
	/// </summary>
	PUZZLE_GAME2_ACTIVITY_ID = 2,
	
	/// <summary>
	/// 拼图活动3
	/// </summary>
	PUZZLE_GAME3_ACTIVITY_ID = 3,
}
