/// <summary>
/// 活动id常量 The PK activity is ActivityType.pk and the team treasure activity
/// ActivityControl.TEAM_TREASURE (the same activities under other names).
/// </summary>
public static class ActivityId
{
	/// <summary>
	/// pk活动
	/// </summary>
	public const int ID_PK = ActivityType.pk;
	
	/// <summary>
	/// 社团团队宝藏活动
	/// </summary>
	public const int Communityteamtreasure = ActivityControl.TEAM_TREASURE;
}
