/// <summary>
/// 功能id(EnterFunction) Function ids of several classes meet in the same calls (isFunctionOpen,
/// EnterFunction, the fun event group), so the ones the code shows no number for are numbered in this
/// class's own range from 61901, clear of every literal function id of the code.
/// </summary>
public static class GamePlusFunction
{
	/// <summary>
	/// 回忆
	/// </summary>
	public const int Memory = 61901;
}
