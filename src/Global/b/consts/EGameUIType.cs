/// <summary>
/// 界面逻辑的类型(construct的id)
/// </summary>
public static class EGameUIType
{
	/// <summary>
	/// 主界面
	/// </summary>
	public const int Main = 1;
}
