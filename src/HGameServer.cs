/*
 * Sets up server messaging after the base init by registering response makers, client request
 * binds and request makers for both the game and center sides.
 */
using ShineEngine;

/// <summary>
/// 游戏外部服务器主方法
/// </summary>
public class HGameServer:GGameServer
{
	public override void init()
	{
		base.init();

		addResponseMaker(new HGameResponseMaker());
		addResponseMaker(new HCenterResponseMaker());

		addClientRequestBind(new HGameRequestBindTool());
		addClientRequestBind(new HCenterRequestBindTool());

		addRequestMaker(new HGameRequestMaker());
		addRequestMaker(new HCenterRequestMaker());
	}
}
