using ShineEngine;

/// <summary>
/// 场景服向客户端请求
/// </summary>
public abstract class HSceneResponse:GSceneResponse
{
}
