using System;
using ShineEngine;

/// <summary>
/// 请求基类(客户端发往服务器的消息):写出消息ID和字节后交给服务器对象
/// </summary>
public abstract class BaseRequest:BaseData
{
	/// <summary>
	/// 是否已复制过引用数据(进入发送队列前复制一次,之后调用方可随意改动原数据)
	/// </summary>
	private bool _copied=false;

	/// <summary>
	/// 复制引用数据(生成类覆写,把集合与数据对象换成副本)
	/// </summary>
	protected virtual void copyData()
	{

	}

	/// <summary>
	/// 进入发送队列前调用:复制一次引用数据
	/// </summary>
	public void preSend()
	{
		if(_copied)
			return;

		_copied=true;
		copyData();
	}

	/// <summary>
	/// 写出整条消息(消息ID,然后完整字节)
	/// </summary>
	public void writeToStream(BytesWriteStream stream)
	{
		stream.writeInt(_dataID);
		writeBytesFull(stream);
	}

	/// <summary>
	/// 整条消息的字节
	/// </summary>
	public byte[] toBytes()
	{
		BytesWriteStream stream=new BytesWriteStream();
		writeToStream(stream);
		return stream.getByteArray();
	}

	/// <summary>
	/// 发送(交给对应的服务器对象)
	/// </summary>
	public void send()
	{
		BaseServer server=getServer();

		if(server==null)
		{
			Ctrl.warnLog("服务器对象不存在,请求未发送:",getDataClassName());
			return;
		}

		server.send(this);
	}

	/// <summary>
	/// 该请求发往的服务器对象
	/// </summary>
	protected abstract BaseServer getServer();

	/// <summary>
	/// 回收后可再次复制
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		_copied=false;
	}
}
