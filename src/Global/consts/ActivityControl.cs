/// <summary>
/// 活动id常量 The team treasure's activity is function 704's (FunctionType.CommunityTeamTreasure, the id
/// CommunityPart.onActivityOpen takes as the team treasure's activity).
/// </summary>
public static class ActivityControl
{
	/// <summary>
	/// 团队宝藏活动
	/// </summary>
	public const int TEAM_TREASURE = 704;
}
