/*
 * Request with message ID 1103 carrying a single authCode string, serialised the same way in the
 * full form (inside an object block) and the simple form; null is written, and created, as an
 * empty string.
 */
using System;
using ShineEngine;

/// <summary>
/// 删除(注销)角色
/// </summary>
public class DeletePlayerRequest:GameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1103;

	/// <summary>
	/// 平台授权码(苹果注销用,无为空串)
	/// </summary>
	public string authCode;

	public DeletePlayerRequest()
	{
		// Sets the ID that BaseRequest.writeToStream writes ahead of the body.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DeletePlayerRequest";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// Reads the one field between startReadObj and endReadObj, matching toWriteBytesFull.
		authCode=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A released instance has authCode null; writing it yields an empty string.
		stream.writeUTF(authCode ?? "");

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		authCode=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(authCode ?? "");
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is DeletePlayerRequest))
			return;

		DeletePlayerRequest mData=(DeletePlayerRequest)data;

		// authCode is a string, so shallow and deep copy both just assign it.
		authCode=mData.authCode;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is DeletePlayerRequest))
			return;

		DeletePlayerRequest mData=(DeletePlayerRequest)data;

		authCode=mData.authCode;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		DeletePlayerRequest mData=(DeletePlayerRequest)data;

		// String != compares by value.
		if(authCode!=mData.authCode)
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
		writer.sb.Append("authCode");
		writer.sb.Append(':');
		writer.sb.Append(authCode);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// The default is an empty string, which is also what create and the writers use for null.
		authCode="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		authCode=null;
	}

	/// <summary>
	/// 构造
	/// </summary>
	public static DeletePlayerRequest create(string authCode)
	{
		DeletePlayerRequest re=new DeletePlayerRequest();
		// Null becomes "", so a request built here has a non-null authCode even before it is sent.
		re.authCode=authCode ?? "";
		return re;
	}
}
