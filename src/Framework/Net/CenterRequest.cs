/*
 * Center-server requests are sent over the game server connection, GameC.server.
 */
using ShineEngine;

/// <summary>
/// 中心服请求基类(经游戏服连接转发)
/// </summary>
public abstract class CenterRequest:BaseRequest
{
	protected override BaseServer getServer()
	{
		return GameC.server;
	}
}
