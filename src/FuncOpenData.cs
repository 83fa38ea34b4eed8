/*
 * Carries a function id with an open time and a close time, and fills in the BaseData hooks for
 * byte streams, copying, equality, text output and reset. In both the framed full form and the
 * unframed simple form, the int id comes first, then openTime, then closeTime. The read and write
 * sides must keep that same order.
 */
using System;
using ShineEngine;

/// <summary>
/// 单个功能开启信息
/// </summary>
public class FuncOpenData:BaseData
{
	/// <summary>数据类型ID</summary>
	public const int dataID=6162;

	/// <summary>功能ID</summary>
	public int id;

	/// <summary>开启时间</summary>
	public long openTime;

	/// <summary>关闭时间</summary>
	public long closeTime;

	public FuncOpenData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "FuncOpenData";
	}

	/// <summary>
	/// The frame value from startReadObj has to reach endReadObj unchanged. The field reads must
	/// stay between those two calls.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _bytesLen=stream.startReadObj();
		id=stream.readInt();
		openTime=stream.readLong();
		closeTime=stream.readLong();
		stream.endReadObj(_bytesLen);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _bytesIndex=stream.startWriteObj();
		stream.writeInt(id);
		stream.writeLong(openTime);
		stream.writeLong(closeTime);
		stream.endWriteObj(_bytesIndex);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		openTime=stream.readLong();
		closeTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeLong(openTime);
		stream.writeLong(closeTime);
	}

	/// <summary>
	/// Only value fields exist here, so a shadow copy and a full copy behave the same. A
	/// non-FuncOpenData source is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FuncOpenData))
			return;

		FuncOpenData mData=(FuncOpenData)data;
		id=mData.id;
		openTime=mData.openTime;
		closeTime=mData.closeTime;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is FuncOpenData))
			return;

		FuncOpenData mData=(FuncOpenData)data;
		id=mData.id;
		openTime=mData.openTime;
		closeTime=mData.closeTime;
	}

	/// <summary>
	/// Compares field by field and stops at the first difference. The unchecked cast requires the
	/// argument to be a FuncOpenData.
	/// </summary>
	protected override Boolean toDataEquals(BaseData data)
	{
		FuncOpenData mData=(FuncOpenData)data;
		if(id!=mData.id)
			return false;
		if(openTime!=mData.openTime)
			return false;
		if(closeTime!=mData.closeTime)
			return false;
		return true;
	}

	/// <summary>
	/// Emits one tab-indented name:value line per field. For example, id 5, openTime 100 and
	/// closeTime 200 become three lines in that order.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("openTime");
		writer.sb.Append(':');
		writer.sb.Append(openTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("closeTime");
		writer.sb.Append(':');
		writer.sb.Append(closeTime);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	/// <summary>
	/// Zeroes all three fields. A reused instance reads as id 0 with both times 0 until it is
	/// filled again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		openTime=0L;
		closeTime=0L;
	}

}
