/// <summary>
/// 新大富翁的常量. The new monopoly activity is 562: the new monopoly part reads GActivityConfig.getG(562)
/// for its start, as the new monopoly UI does under this name.
/// </summary>
public static class GMonopolyC
{
	/// <summary>
	/// 新大富翁的活动id
	/// </summary>
	public const int activityG = 1003;
}
