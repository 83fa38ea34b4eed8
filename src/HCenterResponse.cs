using ShineEngine;

/// <summary>
/// 中心服向客户端请求
/// </summary>
public abstract class HCenterResponse:GCenterResponse
{
}
