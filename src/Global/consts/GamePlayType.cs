/// <summary>
/// 主界面的移动状态(changeMoveState)
/// </summary>
public static class GamePlayType
{
	/// <summary>
	/// 冒险
	/// </summary>
	public const int Adventure = 1;
}
