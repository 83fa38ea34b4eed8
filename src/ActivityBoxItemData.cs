/*
 * Defines a pooled, serializable three-field record, id, isOpen and entTime, stored as a value in
 * ActivityBoxData.boxItemMap. Both byte formats use the order int, bool, long; only the full one
 * adds the object bracket. Because every field is a value type, toShadowCopy and toCopy produce
 * the same result.
 */
using ShineEngine;

public class ActivityBoxItemData:BaseData
{
	public const int dataID=6412;
	public int id;
	public bool isOpen;
	public long entTime;
	public ActivityBoxItemData()
	{
		_dataID=6412;
	}

	public override string getDataClassName()
	{
		return "ActivityBoxItemData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The bracket opened here is closed by endReadObj with the same position.
		int _startPos=stream.startReadObj();
		id=stream.readInt();
		isOpen=stream.readBoolean();
		entTime=stream.readLong();
		stream.endReadObj(_startPos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		stream.writeInt(id);
		stream.writeBoolean(isOpen);
		stream.writeLong(entTime);
		stream.endWriteObj(_startPos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		isOpen=stream.readBoolean();
		entTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeBoolean(isOpen);
		stream.writeLong(entTime);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityBoxItemData))
			return;
		ActivityBoxItemData mData = (ActivityBoxItemData)data;
		id=mData.id;
		isOpen=mData.isOpen;
		entTime=mData.entTime;
		return;
	}

	/// <summary>
	/// Same as toShadowCopy; no field holds a reference, so nothing is shared.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityBoxItemData))
			return;
		ActivityBoxItemData mData_v2 = (ActivityBoxItemData)data;
		id=mData_v2.id;
		isOpen=mData_v2.isOpen;
		entTime=mData_v2.entTime;
		return;
	}

	protected override bool toDataEquals(BaseData data)
	{
		ActivityBoxItemData mB = (ActivityBoxItemData)data;
		if(id!=mB.id)
			return false;
		if(isOpen!=mB.isOpen)
			return false;
		if(entTime!=mB.entTime)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("entTime");
		writer.sb.Append(':');
		writer.sb.Append(entTime);
		writer.writeEnter();
		return;
	}

	/// <summary>
	/// No reference fields exist, so nothing needs allocating.
	/// </summary>
	public override void initDefault()
	{
		return;
	}

	protected override void toRelease(DataPool pool)
	{
		id=(int)(0);
		isOpen=false;
		entTime=0L;
		return;
	}
}
