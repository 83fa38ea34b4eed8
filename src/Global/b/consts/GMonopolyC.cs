/// <summary>
/// 新大富翁的常量
/// </summary>
public static class GMonopolyC
{
	/// <summary>
	/// 新大富翁的活动id
	/// </summary>
	public const int activityG = 1;
}
