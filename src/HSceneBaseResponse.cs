using ShineEngine;

/// <summary>
/// 场景服向客户端基础请求
/// </summary>
public abstract class HSceneBaseResponse:GSceneBaseResponse
{
}
