using ShineEngine;

/// <summary>
/// 信息码控制(服务器发来的信息码与信息文本)
/// </summary>
public class InfoControl
{
	/// <summary>
	/// 信息文本显示方式:提示框
	/// </summary>
	public const int InfoType_Alert=1;

	/// <summary>
	/// 收到信息码
	/// </summary>
	public void onInfoCode(int code,string str)
	{
		doInfoCode(code,str);
	}

	/// <summary>
	/// 处理信息码(默认有文本则飘字,否则记日志)
	/// </summary>
	protected virtual void doInfoCode(int code,string str)
	{
		if(!string.IsNullOrEmpty(str))
		{
			GameC.ui.notice(str);
		}
		else
		{
			Ctrl.log("信息码:",code);
		}
	}

	/// <summary>
	/// 收到信息文本
	/// </summary>
	public void onInfoString(int type,string str)
	{
		doInfoString(type,str);
	}

	/// <summary>
	/// 处理信息文本(按显示方式飘字或弹框)
	/// </summary>
	protected virtual void doInfoString(int type,string str)
	{
		switch(type)
		{
			case InfoType_Alert:
			{
				GameC.ui.alert(str,null);
			}
				break;
			default:
			{
				GameC.ui.notice(str);
			}
				break;
		}
	}
}
