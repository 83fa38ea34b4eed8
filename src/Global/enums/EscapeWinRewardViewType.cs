/// <summary>
/// 逃脱胜利奖励界面的类型(按int使用)
/// </summary>
public enum EscapeWinRewardViewType
{
	/// <summary>
	/// 普通
	/// </summary>
	Normal = 1,
}
