/// <summary>
/// 新大富翁的常量. activityG is the new monopoly's function, 1003: the board keeps its main config and the part's
/// data under it and checks the activity of that id; the part, the level and the end screen read round 562.
/// </summary>
public static class GMonopolyC
{
	/// <summary>
	/// 新大富翁的活动id
	/// </summary>
	public const int activityG = 1003;
}
