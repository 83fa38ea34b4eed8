/*
 * Describes one timed buff in the recall activity by id, type code and start and end time, all
 * plain values. Every format keeps the order buffId, buffType, startTime, endTime, that is two
 * ints and then two longs. The full form frames them with startReadObj/endReadObj and the simple
 * form writes them bare. With no reference fields, toCopy and toShadowCopy give the same result,
 * and toRelease resets everything to zero.
 */
using ShineEngine;

/// <summary>
/// baff资源召回活动
/// </summary>
public class BuffActivityItemData:BaseData
{
	/// <summary>
	/// buffID
	/// </summary>
	public int buffId;
	/// <summary>
	/// 类型(1主角体力;2挖宝体力;3货款，4双倍都要) 0表示没有buff
	/// </summary>
	public int buffType;
	/// <summary>
	/// 开始时间
	/// </summary>
	public long startTime;
	/// <summary>
	/// 结束时间
	/// </summary>
	public long endTime;

	/// <summary>
	/// Type number the constructor hands to the base class through _dataID.
	/// </summary>
	public const int dataID=6460;
	
	public BuffActivityItemData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BuffActivityItemData";
	}

	/// <summary>
	/// Readers and writers must agree on the int, int, long, long sequence. If startTime and
	/// endTime were swapped in only one place, the data would still parse but the two times would
	/// come out reversed.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _num=stream.startReadObj();

		buffId=stream.readInt();

		buffType=stream.readInt();

		startTime=stream.readLong();

		endTime=stream.readLong();

		stream.endReadObj(_num);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _num=stream.startWriteObj();

		stream.writeInt(buffId);

		stream.writeInt(buffType);

		stream.writeLong(startTime);

		stream.writeLong(endTime);

		stream.endWriteObj(_num);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		buffId=stream.readInt();

		buffType=stream.readInt();

		startTime=stream.readLong();

		endTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(buffId);

		stream.writeInt(buffType);

		stream.writeLong(startTime);

		stream.writeLong(endTime);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BuffActivityItemData)) return;

		BuffActivityItemData td=(BuffActivityItemData)data;

		buffId=td.buffId;
		buffType=td.buffType;
		startTime=td.startTime;
		endTime=td.endTime;
	}

	/// <summary>
	/// Same effect as toShadowCopy, because every field is a value type.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BuffActivityItemData)) return;

		BuffActivityItemData td=(BuffActivityItemData)data;

		buffId=td.buffId;

		buffType=td.buffType;

		startTime=td.startTime;

		endTime=td.endTime;
	}

	/// <summary>
	/// Casts without a type check, so only a BuffActivityItemData may be passed; fields are
	/// compared in wire order.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BuffActivityItemData t=(BuffActivityItemData)data;

		if(buffId!=t.buffId)
			return false;

		if(buffType!=t.buffType)
			return false;

		if(startTime!=t.startTime)
			return false;

		if(endTime!=t.endTime)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("buffId");
		writer.sb.Append(':');
		writer.sb.Append(buffId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("buffType");
		writer.sb.Append(':');
		writer.sb.Append(buffType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	/// <summary>
	/// After the reset buffType is 0, the value the field comment gives for no buff.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		buffId=0;

		buffType=0;

		startTime=0L;

		endTime=0L;
	}
}
