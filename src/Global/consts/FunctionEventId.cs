/// <summary>
/// 主界面功能图标的类型(FlyIconToFunction)
/// </summary>
public static class FunctionEventId
{
	/// <summary>
	/// 功能1501
	/// </summary>
	public const int Function_1501 = 1501;
}
