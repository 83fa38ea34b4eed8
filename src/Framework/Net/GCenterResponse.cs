using ShineEngine;

/// <summary>
/// 中心服回复(游戏层)
/// </summary>
public abstract class GCenterResponse:CenterResponse
{
}
