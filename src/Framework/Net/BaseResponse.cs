using System;
using ShineEngine;

/// <summary>
/// 回复基类(服务器发来的消息):读出字节后在主线程执行
/// </summary>
public abstract class BaseResponse:BaseData
{
	/// <summary>
	/// 从消息体读取(消息ID已由服务器对象读出)
	/// </summary>
	public void readFromStream(BytesReadStream stream)
	{
		readBytesFull(stream);
	}

	/// <summary>
	/// 执行(主线程调用,异常只记日志,不打断后续消息)
	/// </summary>
	public void run()
	{
		try
		{
			execute();
		}
		catch(Exception e)
		{
			Ctrl.errorLog("消息执行出错:",getDataClassName(),e.ToString());
		}
	}

	/// <summary>
	/// 执行内容(生成类覆写;无内容的消息只读不执行)
	/// </summary>
	protected virtual void execute()
	{

	}
}
