/// <summary>
/// 活动id Activity ids of several classes meet in the same calls (checkCanJoinActivity,
/// GActivityConfig.getG, joinFunc), so the ones the code shows no number for are numbered in this
/// class's own range from 70401, clear of every literal activity id of the code.
/// </summary>
public static class HActivityEnum
{
	/// <summary>
	/// 限时关卡活动
	/// </summary>
	public const int LIMIT_TIME_LEVEL = 70401;
}
