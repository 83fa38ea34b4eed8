using ShineEngine;

/// <summary>
/// 场景控制(游戏层)
/// </summary>
public class GSceneControl:SceneControl
{
}
