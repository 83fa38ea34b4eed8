/// <summary>
/// 全局的玩家事件
/// </summary>
public static class AllEventType
{
	/// <summary>
	/// 立即隐藏主界面
	/// </summary>
	public const int HIDE_MAIN_HALL_UI_IMMEDIATELY = 9001;
	
	/// <summary>
	/// 立即显示主界面
	/// </summary>
	public const int SHOW_MAIN_HALL_UI_IMMEDIATELY = 9002;
}
