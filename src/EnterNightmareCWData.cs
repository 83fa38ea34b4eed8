/*
 * Carries an integer type and a long value for entering a nightmare level as client offline work
 * data, and serializes, copies, compares and prints them. Both serializers write type as an int
 * and then value as a long after the base class's fields, the full form inside an object frame.
 * Neither field holds a reference, so the shallow and deep copies do the same work, and toRelease
 * resets both to zero.
 */
using ShineEngine;

/// <summary>
/// 进入噩梦关
/// </summary>
public class EnterNightmareCWData:ClientOfflineWorkData
{
	/** 类型ID */
	public const int dataID=6377;
	/** 类型 */
	public int type;
	/** 传递值 */
	public long value;
	
	public EnterNightmareCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "EnterNightmareCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		type=stream.readInt();
		
		// value is a long, so it is read with readLong to match the writeLong calls in the
		// writers.
		value=stream.readLong();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.writeInt(type);
		
		stream.writeLong(value);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		type=stream.readInt();
		
		value=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(type);
		
		stream.writeLong(value);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is EnterNightmareCWData))
			return;
		
		EnterNightmareCWData mData=(EnterNightmareCWData)data;
		
		type=mData.type;
		
		value=mData.value;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is EnterNightmareCWData))
			return;
		
		EnterNightmareCWData mData=(EnterNightmareCWData)data;
		
		// Matches toShadowCopy, because neither field is a reference type.
		type=mData.type;
		
		value=mData.value;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast expects an EnterNightmareCWData; after the base check passes, both type and
		// value must match.
		EnterNightmareCWData mData=(EnterNightmareCWData)data;
		
		if(type!=mData.type)
			return false;
		
		if(value!=mData.value)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();writer.sb.Append("type");writer.sb.Append(':');writer.sb.Append(type);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("value");writer.sb.Append(':');writer.sb.Append(value);writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		type=0;
		
		value=0L;
	}
}
