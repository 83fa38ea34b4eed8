using ShineEngine;


/// <summary>
/// 客户端向游服请求
/// </summary>
public class HGameRequest:GGameRequest
{
}
