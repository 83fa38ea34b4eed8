/// <summary>
/// 主界面的移动状态(按int使用, changeMoveState)
/// </summary>
public enum GoChatType
{
	/// <summary>
	/// 装饰提示
	/// </summary>
	decoreTip = 101,
	
	/// <summary>
	/// 可玩信息
	/// </summary>
	canPlayInfo = 102,
}
