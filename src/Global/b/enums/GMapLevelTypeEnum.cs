/// <summary>
/// 关卡的使用类型(levelData.useType, 按int使用)
/// </summary>
public enum GMapLevelTypeEnum
{
	/// <summary>
	/// 网易关
	/// </summary>
	NetEase = 1,
	
	/// <summary>
	/// 棋盘游戏钩子关
	/// </summary>
	BoardGameHook = 2,
}
