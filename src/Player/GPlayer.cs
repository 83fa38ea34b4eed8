using ShineEngine;

/// <summary>
/// 玩家对象(游戏层)
/// The game layer adds no parts of its own; HPlayer extends it with the hotfix parts.
/// </summary>
public abstract class GPlayer:Player
{

}
