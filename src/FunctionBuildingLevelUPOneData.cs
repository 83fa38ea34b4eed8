/*
 * Holds an entry keyed by id together with level and cdStartTime, and implements the BaseData
 * hooks for serialization, copying, equality, text output and reset. Both byte forms move the
 * fields in the order id, level, cdStartTime (int, int, long). The full form places them inside an
 * object frame, and the frame's start value must be handed back to the end call. Because toRelease
 * sets level to 0, a released entry carries the level that the field comment marks as not opened.
 */
using System;
using ShineEngine;

/// <summary>
/// 单个功能建筑升级信息
/// </summary>
public class FunctionBuildingLevelUPOneData:BaseData
{
	/// <summary>数据类型ID</summary>
	public const int dataID=6250;

	/// <summary>功能ID(建筑类型)</summary>
	public int id;

	/// <summary>当前等级(0:未开通)</summary>
	public int level;

	/// <summary>升级开始CD</summary>
	public long cdStartTime;

	public FunctionBuildingLevelUPOneData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "FunctionBuildingLevelUPOneData";
	}

	/// <summary>
	/// startReadObj returns the value that endReadObj needs to close the frame. Keep both calls
	/// around the three field reads.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _bytesLen=stream.startReadObj();
		id=stream.readInt();
		level=stream.readInt();
		cdStartTime=stream.readLong();
		stream.endReadObj(_bytesLen);
	}

	/// <summary>
	/// Must write in the same order toReadBytesFull reads: id, level, cdStartTime.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _bytesIndex=stream.startWriteObj();
		stream.writeInt(id);
		stream.writeInt(level);
		stream.writeLong(cdStartTime);
		stream.endWriteObj(_bytesIndex);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		level=stream.readInt();
		cdStartTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeInt(level);
		stream.writeLong(cdStartTime);
	}

	/// <summary>
	/// Shadow copy and full copy coincide because every field is a value type. A mismatched source
	/// type returns without touching anything.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FunctionBuildingLevelUPOneData))
			return;

		FunctionBuildingLevelUPOneData mData=(FunctionBuildingLevelUPOneData)data;
		id=mData.id;
		level=mData.level;
		cdStartTime=mData.cdStartTime;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is FunctionBuildingLevelUPOneData))
			return;

		FunctionBuildingLevelUPOneData mData=(FunctionBuildingLevelUPOneData)data;
		id=mData.id;
		level=mData.level;
		cdStartTime=mData.cdStartTime;
	}

	/// <summary>
	/// The cast is unchecked, so only another FunctionBuildingLevelUPOneData may be passed in.
	/// </summary>
	protected override Boolean toDataEquals(BaseData data)
	{
		FunctionBuildingLevelUPOneData mData=(FunctionBuildingLevelUPOneData)data;
		if(id!=mData.id)
			return false;
		if(level!=mData.level)
			return false;
		if(cdStartTime!=mData.cdStartTime)
			return false;
		return true;
	}

	/// <summary>
	/// Writes three tab-indented lines. For example, id 3 at level 2 prints id:3, level:2, then the
	/// cdStartTime value.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("cdStartTime");
		writer.sb.Append(':');
		writer.sb.Append(cdStartTime);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		id=0;
		level=0;
		cdStartTime=0L;
	}

}
