using ShineEngine;

/// <summary>
/// 场景服回复基类(与游戏服共用一条连接)
/// </summary>
public abstract class SceneResponse:BaseResponse
{
}
