using ShineEngine;

/// <summary>
/// 场景服基础请求(游戏层)
/// </summary>
public abstract class GSceneBaseRequest:SceneRequest
{
	/// <summary>
	/// 场景服基础请求ID段起点(含)
	/// </summary>
	public const int dataID=16512;
	/// <summary>
	/// 场景服基础请求ID段终点(不含,本游戏无场景服基础请求)
	/// </summary>
	public const int dataMaxSize=16512;
}
