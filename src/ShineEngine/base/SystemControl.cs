using System;
using System.Net.NetworkInformation;

namespace ShineEngine
{
	/// <summary>
	/// 系统控制(网络是否可用,网络变化回调)
	/// </summary>
	public class SystemControl
	{
		/// <summary>
		/// 网络可用状态变化时回调
		/// </summary>
		public static Action netChangeFunc;

		/// <summary>
		/// 上次检查的网络状态
		/// </summary>
		private static bool _lastNetOpen;
		/// <summary>
		/// 检查间隔序号
		/// </summary>
		private static int _checkIndex=-1;

		/// <summary>
		/// 初始化(每秒检查一次网络状态)
		/// </summary>
		public static void init()
		{
			if(_checkIndex>0)
				return;

			_lastNetOpen=isNetOpen();
			_checkIndex=TimeDriver.instance.setInterval(checkNet,1000);
		}

		/// <summary>
		/// 检查网络状态变化
		/// </summary>
		private static void checkNet(int delay)
		{
			bool now=isNetOpen();

			if(now!=_lastNetOpen)
			{
				_lastNetOpen=now;

				if(netChangeFunc!=null)
					netChangeFunc();
			}
		}

		/// <summary>
		/// 网络是否可用
		/// </summary>
		public static bool isNetOpen()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}
	}
}
