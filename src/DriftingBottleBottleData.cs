/*
 * Holds a drifting bottle's instance id, bottle id and creation date, and implements the BaseData
 * hooks that serialize, copy, compare, print and reset those three fields. Both byte forms use the
 * same field order: long instanceID, int id, long createDate. The full form also wraps the fields
 * in the stream's object start and end calls, so each reader must use the same form as its writer.
 */
using ShineEngine;

/** 漂流瓶-瓶子数据 */
public class DriftingBottleBottleData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6218;
	/** 实例id */
	public long instanceID;
	/** 漂流瓶id */
	public int id;
	/** 创建日期 */
	public long createDate;
	public DriftingBottleBottleData()
	{
		// This runs before any subclass constructor, so the player-bottle subclass afterwards
		// replaces this id with its own.
		_dataID=DriftingBottleBottleData.dataID;
	}
	
	public override string getDataClassName() {return "DriftingBottleBottleData";}
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1;
		
		// The offset returned here must be passed back to endReadObj after the last field, so
		// every field read stays between the two calls.
		_off1=stream.startReadObj();
		
		// Field order must match toWriteBytesFull exactly, or every later value is read from the
		// wrong bytes.
		instanceID=stream.readLong();
		
		id=stream.readInt();
		
		createDate=stream.readLong();
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1;
		
		_off1=stream.startWriteObj();
		
		stream.writeLong(instanceID);
		
		stream.writeInt(id);
		
		stream.writeLong(createDate);
		stream.endWriteObj(_off1);
	}
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		instanceID=stream.readLong();
		
		id=stream.readInt();
		
		createDate=stream.readLong();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(instanceID);
		
		stream.writeInt(id);
		
		stream.writeLong(createDate);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// If the source is of another type, this object is left unchanged and no exception is
		// thrown.
		if(!(data is DriftingBottleBottleData))
			return;
		
		DriftingBottleBottleData mData=(DriftingBottleBottleData)data;
		
		instanceID=mData.instanceID;
		
		id=mData.id;
		
		createDate=mData.createDate;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DriftingBottleBottleData))
			return;
		
		DriftingBottleBottleData mData=(DriftingBottleBottleData)data;
		
		instanceID=mData.instanceID;
		
		id=mData.id;
		
		createDate=mData.createDate;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check before this cast, so the caller must pass a
		// DriftingBottleBottleData or a subclass of it.
		DriftingBottleBottleData mData=(DriftingBottleBottleData)data;
		
		if(instanceID!=mData.instanceID)
			return false;
		
		if(id!=mData.id)
			return false;
		
		if(createDate!=mData.createDate)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs(); writer.sb.Append("instanceID");writer.sb.Append(':');
		writer.sb.Append(instanceID);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("id");writer.sb.Append(':');
		writer.sb.Append(id);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("createDate");writer.sb.Append(':');
		writer.sb.Append(createDate);
		
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
	}
	
	/** 清空引用 */
	protected override void toRelease(DataPool pool)
	{
		// Zeroes every field so that an instance taken back from the pool keeps no values from its
		// last use.
		instanceID=0L;
		id=0;
		createDate=0L;
	}
}
