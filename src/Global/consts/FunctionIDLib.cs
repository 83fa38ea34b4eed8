/// <summary>
/// 功能id Function ids of several classes meet in the same calls (isFunctionOpen, EnterFunction, the fun
/// event group), so the ones the code shows no number for are numbered in this class's own range from
/// 61301, clear of every literal function id of the code.
/// </summary>
public static class FunctionIDLib
{
	/// <summary>
	/// 限时活动居民系统
	/// </summary>
	public const int LTERESIDENTSYSREAL = 61301;
}
