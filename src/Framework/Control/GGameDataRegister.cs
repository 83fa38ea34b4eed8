using ShineEngine;

/// <summary>
/// 数据构造注册(游戏层)
/// </summary>
public class GGameDataRegister:GameDataRegister
{
}
