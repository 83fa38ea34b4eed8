/// <summary>
/// 排行类活动的活动id
/// </summary>
public static class ActivityRankType
{
	/// <summary>
	/// 金币排行活动
	/// </summary>
	public const int CashCavalcade = 1;
}
