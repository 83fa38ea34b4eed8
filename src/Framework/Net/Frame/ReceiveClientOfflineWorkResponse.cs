/*
 * Carries the offline-work index the server has reached. execute forwards it to
 * GameC.offline.onReceiveIndex. The index is one int, framed by an object block in the full byte
 * form and sent bare in the simple form.
 */
using System;
using ShineEngine;

/// <summary>
/// 服务器已执行到的离线事务序号
/// </summary>
public class ReceiveClientOfflineWorkResponse:GameResponse
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1206;

	/// <summary>
	/// 事务序号
	/// </summary>
	public int index;

	public ReceiveClientOfflineWorkResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReceiveClientOfflineWorkResponse";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// Read between startReadObj and endReadObj, after the base fields, matching
		// toWriteBytesFull.
		index=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(index);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Simple form: the bare int with no block, paired with toWriteBytesSimple.
		index=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(index);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ReceiveClientOfflineWorkResponse))
			return;

		ReceiveClientOfflineWorkResponse mData=(ReceiveClientOfflineWorkResponse)data;

		// The int is copied by value, so shallow and deep copies give the same result.
		index=mData.index;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ReceiveClientOfflineWorkResponse))
			return;

		ReceiveClientOfflineWorkResponse mData=(ReceiveClientOfflineWorkResponse)data;

		index=mData.index;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ReceiveClientOfflineWorkResponse mData=(ReceiveClientOfflineWorkResponse)data;

		// Two messages match only when the base data and the index are equal.
		if(index!=mData.index)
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
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Resets the index to 0 so a pooled instance carries no stale index.
		index=0;
	}

	protected override void execute()
	{
		// The index is passed on unchanged, so zero or negative values reach onReceiveIndex as
		// they are.
		GameC.offline.onReceiveIndex(index);
	}
}
