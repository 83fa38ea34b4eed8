/*
 * Request that carries one GM command line, cmd, to the game server. It covers reading and writing
 * the bytes, copies, equality and a debug string. create and initDefault make cmd empty rather
 * than null, and every writer sends null as empty, so the wire always holds a string; release sets
 * cmd back to null. The full form wraps cmd in an object frame while the simple form writes it
 * bare, so a stream must be read in the same form it was written in.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端GM指令(把一行指令文本发给游戏服执行; 数据ID代码里看不到, 取框架请求之后未用的1105)
/// </summary>
public class ClientGMRequest:GameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1105;

	/// <summary>
	/// 指令文本
	/// </summary>
	public string cmd;

	public ClientGMRequest()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientGMRequest";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		cmd=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(cmd ?? "");

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		cmd=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(cmd ?? "");
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// When the source is of another type, cmd keeps its value after the base copy.
		if(!(data is ClientGMRequest))
			return;

		ClientGMRequest mData=(ClientGMRequest)data;

		cmd=mData.cmd;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientGMRequest))
			return;

		ClientGMRequest mData=(ClientGMRequest)data;

		cmd=mData.cmd;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// Unlike the copies, this cast has no type check, so data must be a ClientGMRequest once
		// the base comparison has passed.
		ClientGMRequest mData=(ClientGMRequest)data;

		// Strings compare by value here, so two requests with the same command text are equal;
		// null and empty are not equal.
		if(cmd!=mData.cmd)
			return false;

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("cmd");
		writer.sb.Append(':');
		writer.sb.Append(cmd);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		cmd="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		cmd=null;
	}

	/// <summary>
	/// 构造
	/// </summary>
	public static ClientGMRequest create(string cmd)
	{
		ClientGMRequest re=new ClientGMRequest();
		re.cmd=cmd ?? "";
		return re;
	}
}
