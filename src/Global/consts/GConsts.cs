/// <summary>
/// 限时活动居民系统的常量
/// </summary>
public static class GConsts
{
	/// <summary>
	/// 新标记(存1时显示)
	/// </summary>
	public const int RedPointLogicJing = 1;
	
	/// <summary>
	/// 居民空闲(可派遣)
	/// </summary>
	public const int ResidentStateIdle = 0;
}
