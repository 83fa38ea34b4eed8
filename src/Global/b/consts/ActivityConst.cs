/// <summary>
/// 活动id常量
/// </summary>
public static class ActivityConst
{
	/// <summary>
	/// 老虎机活动
	/// </summary>
	public const int TIGGER_SLOTS = 1;
}
