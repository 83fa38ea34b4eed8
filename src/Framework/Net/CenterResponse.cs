using ShineEngine;

/// <summary>
/// 中心服回复基类(经游戏服连接转发,在角色上执行)
/// </summary>
public abstract class CenterResponse:BaseResponse
{
}
