/*
 * Game-server connection that reports connect results and closing to GameC.main and the
 * network-delay display to GameC.ui. It drops sends while offline mode is on.
 */
using ShineEngine;

/// <summary>
/// 游戏服连接:连接结果与关闭交给主控制,网络等待交给UI控制
/// </summary>
public class GameServer:BaseServer
{
	protected override void onConnectSuccess()
	{
		GameC.main.connectGameSuccess();
	}

	protected override void onConnectFailed()
	{
		GameC.main.connectGameFailed();
	}

	protected override void onClose(int reason)
	{
		GameC.main.onGameSocketClosed(reason);
	}

	protected override void onShowNetDelay(bool isShow)
	{
		// When GameC.ui is null, the delay signal is ignored.
		if(GameC.ui!=null)
		{
			GameC.ui.showNetDelay(isShow);
		}
	}

	protected override void onSendWithoutConnect(BaseRequest request)
	{
		//离线模式下,改动已由离线事务记录,请求不再发送
		if(GameC.main!=null && GameC.main.isOfflineMode())
		{
			if(ShineSetting.needDebugLog)
			{
				Ctrl.debugLog("离线模式,请求不发送:",request.getDataClassName());
			}

			return;
		}

		// Outside offline mode, or while GameC.main is null, the base handling runs.
		base.onSendWithoutConnect(request);
	}
}
