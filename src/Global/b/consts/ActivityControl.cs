/// <summary>
/// 活动id常量
/// </summary>
public static class ActivityControl
{
	/// <summary>
	/// 团队宝藏活动
	/// </summary>
	public const int TEAM_TREASURE = 1;
}
