/// <summary>
/// 功能id
/// </summary>
public static class FunctionIDLib
{
	/// <summary>
	/// 限时活动居民系统
	/// </summary>
	public const int LTERESIDENTSYSREAL = 1;
}
