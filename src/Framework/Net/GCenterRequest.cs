using ShineEngine;

/// <summary>
/// 中心服请求(游戏层)
/// </summary>
public abstract class GCenterRequest:CenterRequest
{
}
