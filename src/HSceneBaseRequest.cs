using ShineEngine;

/// <summary>
/// 客户端向场景服基础请求
/// </summary>
public class HSceneBaseRequest:GSceneBaseRequest
{
}
