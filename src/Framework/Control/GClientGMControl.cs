using ShineEngine;

/// <summary>
/// 客户端GM指令(游戏层)
/// </summary>
public class GClientGMControl:ClientGMControl
{
}
