/// <summary>
/// 关卡难度
/// </summary>
public static class DifficultyType
{
	/// <summary>
	/// 普通
	/// </summary>
	public const int Normal = 1;
	
	/// <summary>
	/// 困难
	/// </summary>
	public const int Hard = 2;
	
	/// <summary>
	/// 超难
	/// </summary>
	public const int SuperHard = 3;
}
