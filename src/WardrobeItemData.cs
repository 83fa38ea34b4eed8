/*
 * Holds one wardrobe item entry, an item id and the time it was added, as base data. The item
 * serializes in a full layout, where both fields sit inside an object block, and in a simple
 * layout, where they are written raw, always with id first and addTime second. Its copy, equality,
 * text dump and release hooks each cover exactly these two fields. Its overrides call no base
 * implementation.
 */
using ShineEngine;

/// <summary>
/// 衣柜物件数据(0级)
/// </summary>
public class WardrobeItemData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6149;

	/** 物件ID */
	public int id;
	/** 加入时间 */
	public long addTime;

	public WardrobeItemData()
	{
		_dataID=6149;
	}

	public override string getDataClassName()
	{
		return "WardrobeItemData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full read expects id as an int and addTime as a long inside one object block, in the
		// order toWriteBytesFull writes them.
		int _off1=stream.startReadObj();

		id=stream.readInt();

		addTime=stream.readLong();

		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeLong(addTime);

		stream.endWriteObj(_off1);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple layout reads the int and then the long with no block around them; the order
		// must match toWriteBytesSimple.
		id=stream.readInt();

		addTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);

		stream.writeLong(addTime);
	}

	protected override void toShadowCopy(BaseData data)
	{
		// If data is not a WardrobeItemData, the method returns without changing either field.
		if(!(data is WardrobeItemData))
			return;

		WardrobeItemData mData=(WardrobeItemData)data;

		id=mData.id;
		addTime=mData.addTime;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is WardrobeItemData))
			return;

		WardrobeItemData mData=(WardrobeItemData)data;

		id=mData.id;
		addTime=mData.addTime;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Equality has no type check before the cast, so data must already be a WardrobeItemData.
		WardrobeItemData mData=(WardrobeItemData)data;

		if(id!=mData.id)
			return false;

		if(addTime!=mData.addTime)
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
		writer.sb.Append("addTime");
		writer.sb.Append(':');
		writer.sb.Append(addTime);
		writer.writeEnter();
	}

	/// <summary>
	/// There are no defaults to set, because both fields begin at zero.
	/// </summary>
	public override void initDefault()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		id=0;
		// addTime is reset with a long literal to match its type, so a released entry reads as id
		// 0 and time 0.
		addTime=0L;
	}
}
