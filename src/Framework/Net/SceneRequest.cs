/*
 * getServer returns GameC.server, exactly as GameRequest does.
 */
using ShineEngine;

/// <summary>
/// 场景服请求基类(本客户端场景消息与游戏服共用一条连接)
/// </summary>
public abstract class SceneRequest:BaseRequest
{
	protected override BaseServer getServer()
	{
		return GameC.server;
	}
}
