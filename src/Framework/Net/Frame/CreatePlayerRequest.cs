/*
 * Request carrying a name, uid and platform string, with message ID 1102. The read and write
 * methods keep the same field order, name then uid then platform, in both the full form (wrapped
 * in an object block) and the simple form. Writers send null as an empty string, so a released
 * instance still serialises.
 */
using System;
using ShineEngine;

/// <summary>
/// 创建角色
/// </summary>
public class CreatePlayerRequest:GameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1102;

	/// <summary>
	/// 角色名
	/// </summary>
	public string name;

	/// <summary>
	/// 用户ID
	/// </summary>
	public string uid;

	/// <summary>
	/// 平台类型
	/// </summary>
	public string platform;

	public CreatePlayerRequest()
	{
		// _dataID is what BaseRequest.writeToStream writes ahead of the body and what BaseServer
		// uses to look up bound responses.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "CreatePlayerRequest";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned here must be passed to endReadObj after the last field.
		int _off=stream.startReadObj();

		name=stream.readUTF();

		uid=stream.readUTF();

		platform=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(name ?? "");

		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		name=stream.readUTF();

		uid=stream.readUTF();

		platform=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(name ?? "");

		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is CreatePlayerRequest))
			return;

		CreatePlayerRequest mData=(CreatePlayerRequest)data;

		// All three fields are strings, so shallow and deep copy are the same plain assignments.
		name=mData.name;
		uid=mData.uid;
		platform=mData.platform;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is CreatePlayerRequest))
			return;

		CreatePlayerRequest mData=(CreatePlayerRequest)data;

		name=mData.name;
		uid=mData.uid;
		platform=mData.platform;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		CreatePlayerRequest mData=(CreatePlayerRequest)data;

		// C# string != compares by value, so two distinct but equal strings count as equal.
		if(name!=mData.name)
			return false;

		if(uid!=mData.uid)
			return false;

		if(platform!=mData.platform)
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
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("uid");
		writer.sb.Append(':');
		writer.sb.Append(uid);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("platform");
		writer.sb.Append(':');
		writer.sb.Append(platform);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Defaults are empty strings, while toRelease sets the fields to null; the writers' ?? ""
		// covers both.
		name="";
		uid="";
		platform="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		name=null;
		uid=null;
		platform=null;
	}

	/// <summary>
	/// 构造
	/// </summary>
	public static CreatePlayerRequest create(string name,string uid,string platform)
	{
		// Null arguments are not replaced here, unlike in DeletePlayerRequest.create; a null is
		// written as "" when serialised.
		CreatePlayerRequest re=new CreatePlayerRequest();
		re.name=name;
		re.uid=uid;
		re.platform=platform;
		return re;
	}
}
