/// <summary>
/// 常量
/// </summary>
public static class GConst
{
	/// <summary>
	/// 活动60
	/// </summary>
	public const int ActivityId60 = 60;
}
