using System;

/// <summary>
/// 标记机器人(自动跑的测试客户端)也要处理的消息(写作[Robot])
/// </summary>
[AttributeUsage(AttributeTargets.Class,Inherited=false)]
public class RobotAttribute:Attribute
{
}
