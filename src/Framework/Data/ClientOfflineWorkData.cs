/*
 * Holds one offline work entry, a sequence number plus a millisecond time, and moves it between
 * bytes, copies, equality checks, a debug string and a pool. The full and simple byte layouts
 * carry the same two fields in the same order: an int, then a long. The full layout also wraps
 * them in the stream's object markers. Readers and writers must keep that order in step, because
 * nothing in the simple layout tells the fields apart.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端离线事务数据(先在本地执行,再按序号同步给服务器)
/// </summary>
public class ClientOfflineWorkData:BaseData
{
	/// <summary>
	/// 事务序号
	/// </summary>
	public int workIndex;

	/// <summary>
	/// 事务时间(毫秒)
	/// </summary>
	public long workTime;

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned here must be handed to endReadObj after the last field, so the full
		// read stays bracketed exactly like toWriteBytesFull.
		int _off=stream.startReadObj();

		workIndex=stream.readInt();

		workTime=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(workIndex);

		stream.writeLong(workTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// The simple layout has no object markers, so this int-then-long order is the only
		// contract with toWriteBytesSimple.
		workIndex=stream.readInt();

		workTime=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(workIndex);

		stream.writeLong(workTime);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// A source of another type still gets the base copy, but this class's two fields stay
		// unchanged.
		if(!(data is ClientOfflineWorkData))
			return;

		ClientOfflineWorkData mData=(ClientOfflineWorkData)data;

		workIndex=mData.workIndex;
		workTime=mData.workTime;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientOfflineWorkData))
			return;

		ClientOfflineWorkData mData=(ClientOfflineWorkData)data;

		workIndex=mData.workIndex;
		workTime=mData.workTime;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientOfflineWorkData mData=(ClientOfflineWorkData)data;

		if(workIndex!=mData.workIndex)
			return false;

		if(workTime!=mData.workTime)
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
		writer.sb.Append("workIndex");
		writer.sb.Append(':');
		writer.sb.Append(workIndex);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("workTime");
		writer.sb.Append(':');
		writer.sb.Append(workTime);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Nothing is added beyond the base, so workIndex and workTime start at 0.
		base.initDefault();

	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Both fields go back to 0, so a pooled instance reads as a fresh entry when it is taken
		// again.
		workIndex=0;
		workTime=0L;
	}
}
