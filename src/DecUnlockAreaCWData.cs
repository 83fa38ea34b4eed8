/*
 * Carries one decoration area id as offline client work data, adding that single int on top of
 * what ClientOfflineWorkData reads, writes, copies, compares and prints. Every override calls the
 * base method first, so the base fields always come before id in streams, copies and dumps.
 */
using ShineEngine;

/// <summary>
/// 装修数据(离线登录状态)
/// </summary>
public class DecUnlockAreaCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6325;

	/// <summary>
	/// 装修区域id
	/// </summary>
	public int id;

	public DecUnlockAreaCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DecUnlockAreaCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The full form wraps id in a startReadObj/endReadObj pair keyed by the returned offset.
		// toWriteBytesFull uses the matching startWriteObj/endWriteObj pair, so the two must
		// change together.
		int _off1=stream.startReadObj();
		
		id=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off1=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// The simple form has no object bracket: it is just the base fields followed by the raw int.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		id=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(id);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is DecUnlockAreaCWData))
			return;
		
		DecUnlockAreaCWData mData=(DecUnlockAreaCWData)data;
		id=mData.id;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is DecUnlockAreaCWData))
			return;
		
		DecUnlockAreaCWData mData=(DecUnlockAreaCWData)data;
		id=mData.id;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast has no type test, so once the base comparison passes the argument must be a
		// DecUnlockAreaCWData.
		DecUnlockAreaCWData mData=(DecUnlockAreaCWData)data;
		if(id!=mData.id)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Resets id to 0 so a pooled instance starts clean; initDefault leaves id untouched.
		id=0;
	}

}
