/// <summary>
/// 建筑动作的类型(按int使用)
/// </summary>
public enum BuildActionType
{
	/// <summary>
	/// 展示建筑
	/// </summary>
	ShowBuild = 1,
}
