using ShineEngine;

/// <summary>
/// 客户端向场景服请求
/// </summary>
public class HSceneRequest:GSceneRequest
{
}
