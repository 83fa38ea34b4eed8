/// <summary>
/// 活动id常量: the slots are activity 46, as their screen names it (HSlotUI.ActivityId).
/// </summary>
public static class ActivityConst
{
	/// <summary>
	/// 老虎机活动
	/// </summary>
	public const int TIGGER_SLOTS = 46;
}
