/*
 * Game-server connection that, after base setup, registers the frame response and request makers.
 */
using ShineEngine;

/// <summary>
/// 游戏服连接(游戏层):注册框架自带的登录等消息
/// </summary>
public class GGameServer:GameServer
{
	public override void init()
	{
		base.init();

		addResponseMaker(new FrameResponseMaker());
		addRequestMaker(new FrameRequestMaker());
	}
}
