/// <summary>
/// 建筑模式的场景与状态(按int使用)
/// </summary>
public enum BuildingModeState
{
	/// <summary>
	/// 建筑模式
	/// </summary>
	BuildingMode = 1,
	
	/// <summary>
	/// 功能场景2
	/// </summary>
	FuncScene2Mode = 2,
}
