using ShineEngine;

/// <summary>
/// 游戏服回复基类(在角色上执行)
/// </summary>
public abstract class GameResponse:BaseResponse
{
	/// <summary>
	/// 自己
	/// </summary>
	public Player me=>GameC.player;
}
