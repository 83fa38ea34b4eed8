using ShineEngine;

/// <summary>
/// 游戏逻辑主类(客户端管理器)
/// </summary>
public class HMainC
{
}
