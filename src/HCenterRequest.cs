using ShineEngine;

/// <summary>
/// 客户端向中心服请求
/// </summary>
public class HCenterRequest:GCenterRequest
{

}
