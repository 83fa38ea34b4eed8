/// <summary>
/// 排行类活动的活动id Activity ids of several classes meet in the same calls (checkCanJoinActivity,
/// GActivityConfig.getG, joinFunc), so the ones the code shows no number for are numbered in this
/// class's own range from 71001, clear of every literal activity id of the code.
/// </summary>
public static class ActivityRankType
{
	/// <summary>
	/// 金币排行活动
	/// </summary>
	public const int CashCavalcade = 71001;
}
