/*
 * Holds the fields shared by every community message kind: an instance id, a type number and a
 * send time in milliseconds. The ShineEngine BaseData hooks read and write them in two forms. The
 * full form wraps them between startReadObj/endReadObj so the object is delimited; the simple form
 * writes the three values back to back. Subclasses call these hooks first, so these fields always
 * lead their payload. Copy, equality, debug text and pool release follow the same field order.
 */
using ShineEngine;

/// <summary>
/// 社团消息基类(实例id、消息类型、发送时间(毫秒); 数据ID代码里看不到, 取系统通知5615之前未用的5614)
/// </summary>
public class CommunityMessageBaseData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5614;
	
	/// <summary>
	/// 消息实例id
	/// </summary>
	public long instanceID;
	
	/// <summary>
	/// 消息类型
	/// </summary>
	public int type;
	
	/// <summary>
	/// 发送时间(毫秒)
	/// </summary>
	public long sendTIme;
	
	public CommunityMessageBaseData()
	{
		// Derived constructors run after this one and overwrite _dataID with their own id, so only
		// the most derived value remains.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMessageBaseData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The read order instanceID, type, sendTIme must match toWriteBytesFull exactly; a change
		// has to be made to both.
		int _off=stream.startReadObj();
		
		instanceID=stream.readLong();
		
		type=stream.readInt();
		
		sendTIme=stream.readLong();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		
		stream.writeLong(instanceID);
		
		stream.writeInt(type);
		
		stream.writeLong(sendTIme);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		instanceID=stream.readLong();
		
		type=stream.readInt();
		
		sendTIme=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(instanceID);
		
		stream.writeInt(type);
		
		stream.writeLong(sendTIme);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored, and this object keeps its current values.
		if(!(data is CommunityMessageBaseData))
			return;
		
		CommunityMessageBaseData mData=(CommunityMessageBaseData)data;
		
		instanceID=mData.instanceID;
		type=mData.type;
		sendTIme=mData.sendTIme;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CommunityMessageBaseData))
			return;
		
		CommunityMessageBaseData mData=(CommunityMessageBaseData)data;
		
		instanceID=mData.instanceID;
		
		type=mData.type;
		
		sendTIme=mData.sendTIme;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast here is not preceded by a type check, unlike in the copy methods, so data must
		// be a CommunityMessageBaseData or a derived object or the cast throws.
		CommunityMessageBaseData mData=(CommunityMessageBaseData)data;
		
		if(instanceID!=mData.instanceID)
			return false;
		
		if(type!=mData.type)
			return false;
		
		if(sendTIme!=mData.sendTIme)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("instanceID");
		writer.sb.Append(':');
		writer.sb.Append(instanceID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("sendTIme");
		writer.sb.Append(':');
		writer.sb.Append(sendTIme);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		instanceID=0L;
		type=0;
		sendTIme=0L;
	}
}
