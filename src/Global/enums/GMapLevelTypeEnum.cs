/// <summary>
/// 关卡的使用类型(levelData.useType, 按int使用). The board game hook level is GameType.BoardGame; the
/// NetEase level shows no number and takes 211, clear of every literal use type.
/// </summary>
public enum GMapLevelTypeEnum
{
	/// <summary>
	/// 网易关
	/// </summary>
	NetEase = 211,
	
	/// <summary>
	/// 棋盘游戏钩子关
	/// </summary>
	BoardGameHook = (int)GameType.BoardGame,
}
