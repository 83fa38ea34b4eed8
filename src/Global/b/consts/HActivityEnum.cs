/// <summary>
/// 活动id
/// </summary>
public static class HActivityEnum
{
	/// <summary>
	/// 限时关卡活动
	/// </summary>
	public const int LIMIT_TIME_LEVEL = 1;
}
