using ShineEngine;

/// <summary>
/// 场景服基础回复(游戏层)
/// </summary>
public abstract class GSceneBaseResponse:SceneResponse
{
	/// <summary>
	/// 场景服基础回复ID段起点(含)
	/// </summary>
	public const int dataID=16312;
	/// <summary>
	/// 场景服基础回复ID段终点(不含,本游戏无场景服基础回复)
	/// </summary>
	public const int dataMaxSize=16312;
}
