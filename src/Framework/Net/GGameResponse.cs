using ShineEngine;

/// <summary>
/// 游戏服回复(游戏层)
/// </summary>
public abstract class GGameResponse:GameResponse
{
}
