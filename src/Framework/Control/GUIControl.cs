/*
 * Only one auto-reenable timer exists: each call cancels the pending one before applying the new
 * state.
 */
using ShineEngine;

/// <summary>
/// 游戏UI触摸开关(关闭时带超时,到时自动打开,防止卡死)
/// </summary>
public class GUIControl
{
	/// <summary>
	/// 触摸锁键
	/// </summary>
	private const int TouchKey=100;

	/// <summary>
	/// 超时计时序号
	/// </summary>
	private static int _timeOutIndex=-1;

	/// <summary>
	/// 设置是否可触摸(关闭时timeOut毫秒后自动打开,0为不自动打开)
	/// </summary>
	public static void setTouchEnabled(bool value,int timeOut=0)
	{
		if(_timeOutIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_timeOutIndex);
			_timeOutIndex=-1;
		}

		UIControl.setTouchEnabled(value,TouchKey);

		// Example: setTouchEnabled(false,3000) re-enables touch after 3000 ms unless another call
		// comes first.
		if(!value && timeOut>0)
		{
			_timeOutIndex=TimeDriver.instance.setTimeOut(()=>
			{
				_timeOutIndex=-1;
				Ctrl.warnLog("触摸关闭超时,自动打开");
				UIControl.setTouchEnabled(true,TouchKey);
			},timeOut);
		}
	}
}
