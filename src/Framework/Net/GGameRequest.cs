using ShineEngine;

/// <summary>
/// 游戏服请求(游戏层)
/// </summary>
public abstract class GGameRequest:GameRequest
{
}
