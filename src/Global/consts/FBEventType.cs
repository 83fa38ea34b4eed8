/// <summary>
/// facebook事件的类型
/// </summary>
public static class FBEventType
{
	/// <summary>
	/// 按钮
	/// </summary>
	public const int BTN = 1;
}
