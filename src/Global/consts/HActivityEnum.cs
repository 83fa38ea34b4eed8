/// <summary>
/// 活动id The limited-time level activity is the id the code names for function 524 (437 in
/// HActivityPart, HGameOuterActivity and LimitTimePassLevelPart), so both names read the same activity.
/// </summary>
public static class HActivityEnum
{
	/// <summary>
	/// 限时关卡活动
	/// </summary>
	public const int LIMIT_TIME_LEVEL = 437;
}
