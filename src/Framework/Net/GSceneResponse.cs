using ShineEngine;

/// <summary>
/// 场景服回复(游戏层)
/// </summary>
public abstract class GSceneResponse:SceneResponse
{
	/// <summary>
	/// 场景服回复ID段起点(含)
	/// </summary>
	public const int dataID=16712;
	/// <summary>
	/// 场景服回复ID段终点(不含,本游戏无场景服回复)
	/// </summary>
	public const int dataMaxSize=16712;
}
