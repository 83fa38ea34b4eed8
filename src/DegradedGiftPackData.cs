/*
 * Holds showIndex, showTime and id, and implements the BaseData hooks that serialize, copy,
 * compare, print and reset them. Both byte forms write the fields in one fixed order: int, then
 * long, then int. The full form wraps them in an object frame: the value returned by startReadObj
 * or startWriteObj must be passed back to the matching end call. The simple form writes the fields
 * bare.
 */
using System;
using ShineEngine;

/// <summary>
/// 缩水礼包推送(组)(adr0)
/// </summary>
public class DegradedGiftPackData:BaseData
{
	/// <summary>数据类型ID</summary>
	public const int dataID=6353;

	public int showIndex;

	public long showTime;

	public int id;

	public DegradedGiftPackData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "DegradedGiftPackData";
	}

	/// <summary>
	/// Reads in exactly the order toWriteBytesFull writes. Reordering one side without the other
	/// shifts every field after the change.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _bytesLen=stream.startReadObj();
		showIndex=stream.readInt();
		showTime=stream.readLong();
		id=stream.readInt();
		stream.endReadObj(_bytesLen);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _bytesIndex=stream.startWriteObj();
		stream.writeInt(showIndex);
		stream.writeLong(showTime);
		stream.writeInt(id);
		stream.endWriteObj(_bytesIndex);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		showIndex=stream.readInt();
		showTime=stream.readLong();
		id=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(showIndex);
		stream.writeLong(showTime);
		stream.writeInt(id);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DegradedGiftPackData))
			return;

		DegradedGiftPackData mData=(DegradedGiftPackData)data;
		showIndex=mData.showIndex;
		showTime=mData.showTime;
		id=mData.id;
	}

	/// <summary>
	/// All three fields are value types, so a full copy assigns the same values as a shadow copy. A
	/// source of another type leaves this instance unchanged.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DegradedGiftPackData))
			return;

		DegradedGiftPackData mData=(DegradedGiftPackData)data;
		showIndex=mData.showIndex;
		showTime=mData.showTime;
		id=mData.id;
	}

	protected override Boolean toDataEquals(BaseData data)
	{
		// The cast has no type check. The caller must pass a DegradedGiftPackData; any other type
		// throws InvalidCastException.
		DegradedGiftPackData mData=(DegradedGiftPackData)data;
		if(showIndex!=mData.showIndex)
			return false;
		if(showTime!=mData.showTime)
			return false;
		if(id!=mData.id)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("showIndex");
		writer.sb.Append(':');
		writer.sb.Append(showIndex);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("showTime");
		writer.sb.Append(':');
		writer.sb.Append(showTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		
	}

	/// <summary>
	/// Zeroes every field. No field holds a reference, so the pool argument is not used.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		showIndex=0;
		showTime=0L;
		id=0;
	}
}
