/// <summary>
/// 活动id常量 Activity ids of several classes meet in the same calls (checkCanJoinActivity,
/// GActivityConfig.getG, joinFunc), so the ones the code shows no number for are numbered in this
/// class's own range from 70801, clear of every literal activity id of the code.
/// </summary>
public static class ActivityConst
{
	/// <summary>
	/// 老虎机活动
	/// </summary>
	public const int TIGGER_SLOTS = 70801;
}
