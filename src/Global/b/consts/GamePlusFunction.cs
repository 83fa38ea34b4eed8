/// <summary>
/// 功能id(EnterFunction)
/// </summary>
public static class GamePlusFunction
{
	/// <summary>
	/// 回忆
	/// </summary>
	public const int Memory = 1;
}
