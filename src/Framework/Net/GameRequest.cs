/*
 * Game-server requests go out through the shared GameC.server connection.
 */
using ShineEngine;

/// <summary>
/// 游戏服请求基类(经游戏服连接发送)
/// </summary>
public abstract class GameRequest:BaseRequest
{
	protected override BaseServer getServer()
	{
		return GameC.server;
	}
}
