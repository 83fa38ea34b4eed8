/// <summary>
/// 主界面的移动状态(changeMoveState)
/// </summary>
public static class GameOuterController
{
	/// <summary>
	/// 普通(显示)
	/// </summary>
	public const int STATE_NORMAL = 2;
	
	/// <summary>
	/// 聚焦(收起)
	/// </summary>
	public const int STATE_FOCUS = 3;
}
