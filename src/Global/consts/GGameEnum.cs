/// <summary>
/// 通用的界面常量
/// </summary>
public static class GGameEnum
{
	/// <summary>
	/// 提示框在上方(showTips的默认方向)
	/// </summary>
	public const int SHOW_TIPS_DIRECTION_UP = 1;
	
	/// <summary>
	/// 提示框在下方
	/// </summary>
	public const int SHOW_TIPS_DIRECTION_DOWN = 2;
	
	/// <summary>
	/// 提示框在左侧
	/// </summary>
	public const int SHOW_TIPS_DIRECTION_LEFT = 3;
	
	/// <summary>
	/// 提示框在右侧
	/// </summary>
	public const int SHOW_TIPS_DIRECTION_RIGHT = 4;
}
