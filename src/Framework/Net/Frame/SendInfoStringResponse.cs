/*
 * Carries a display type and a text string from the game server. execute passes both to
 * GameC.info.onInfoString. The fields are written as an int then a string, in an object block for
 * the full form and bare for the simple form.
 */
using System;
using ShineEngine;

/// <summary>
/// 信息文本
/// </summary>
public class SendInfoStringResponse:GameResponse
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1204;

	/// <summary>
	/// 显示方式
	/// </summary>
	public int type;

	/// <summary>
	/// 文本
	/// </summary>
	public string str;

	public SendInfoStringResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SendInfoStringResponse";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// Read order mirrors the writers: the int type, then the string.
		type=stream.readInt();

		str=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(type);

		// A null str is sent as "", so it reads back as an empty string, not null.
		stream.writeUTF(str ?? "");

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		type=stream.readInt();

		// Simple form: the same two fields, with no object block.
		str=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(type);

		stream.writeUTF(str ?? "");
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is SendInfoStringResponse))
			return;

		SendInfoStringResponse mData=(SendInfoStringResponse)data;

		type=mData.type;
		str=mData.str;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SendInfoStringResponse))
			return;

		SendInfoStringResponse mData=(SendInfoStringResponse)data;

		type=mData.type;
		// type is an int and str is a string, so this deep copy makes the same assignments as
		// toShadowCopy.
		str=mData.str;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		SendInfoStringResponse mData=(SendInfoStringResponse)data;

		if(type!=mData.type)
			return false;

		// String != compares content, not reference.
		if(str!=mData.str)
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
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("str");
		writer.sb.Append(':');
		// When str is null, nothing is printed after the colon.
		writer.sb.Append(str);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// initDefault starts str as "", whereas toRelease below sets it to null.
		str="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		type=0;
		// Clears both fields so a pooled instance keeps no old type or text.
		str=null;
	}

	protected override void execute()
	{
		// Both values are passed unchanged.
		GameC.info.onInfoString(type,str);
	}
}
