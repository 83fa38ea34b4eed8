/// <summary>
/// 活动id常量 Activity ids of several classes meet in the same calls (checkCanJoinActivity,
/// GActivityConfig.getG, joinFunc), so the ones the code shows no number for are numbered in this
/// class's own range from 70901, clear of every literal activity id of the code.
/// </summary>
public static class ActivityControl
{
	/// <summary>
	/// 团队宝藏活动
	/// </summary>
	public const int TEAM_TREASURE = 70901;
}
