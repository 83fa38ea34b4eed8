using ShineEngine;

/// <summary>
/// 资源信息控制(游戏层)
/// </summary>
public class GGameResourceInfoControl:GameResourceInfoControl
{
}
