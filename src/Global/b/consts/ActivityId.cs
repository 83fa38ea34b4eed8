/// <summary>
/// 活动id常量
/// </summary>
public static class ActivityId
{
	/// <summary>
	/// pk活动
	/// </summary>
	public const int ID_PK = 1;
	
	/// <summary>
	/// 社团团队宝藏活动
	/// </summary>
	public const int Communityteamtreasure = 2;
}
