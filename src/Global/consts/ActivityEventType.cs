/// <summary>
/// 活动的玩家事件
/// </summary>
public static class ActivityEventType
{
	/// <summary>
	/// 界面显示(参数为界面id), 与HGameUIControl.onUIShow派发的事件相同
	/// </summary>
	public const int ON_UI_SHOW = 413;
}
