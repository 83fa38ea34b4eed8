/// <summary>
/// 功能(活动)id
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
	public const int ActivityTask = 1;
	
	/// <summary>
	/// 拼图活动
	/// </summary>
	public const int puzzleGame = 2;
}
