/// <summary>
/// 功能(活动)id Function ids of several classes meet in the same calls (isFunctionOpen, EnterFunction, the
/// fun event group), so the ones the code shows no number for are numbered in this class's own range
/// from 61401, clear of every literal function id of the code.
/// </summary>
public static class FunctionId
{
	/// <summary>
	/// pk(与PkPart的功能id一致)
	/// </summary>
	public const int pk = PkMainId.id;
	
	/// <summary>
	/// 活动任务
	/// </summary>
	public const int ActivityTask = 61401;
	
	/// <summary>
	/// 拼图活动
	/// </summary>
	public const int puzzleGame = 61402;
}
