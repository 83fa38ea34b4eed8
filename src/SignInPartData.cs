/*
 * Keeps three value fields, a long time and two int day counts, and implements the BaseData hooks
 * for them. Both binary forms write lastLoginTime, accumulatedDay and continuousDay in that order
 * and read them back in the same order, and the full form only adds start and end markers around
 * them. Because every field is a value type, shallow and deep copy do the same thing, and equality
 * compares the fields one by one.
 */
using ShineEngine;

/// <summary>
/// 签到分片数据
/// </summary>
public class SignInPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13238;
	
	/** 上次登录时间 */
	public long lastLoginTime;
	
	/** 累计登录天数 */
	public int accumulatedDay;
	
	/** 持续登录天数 */
	public int continuousDay;
	
	public SignInPartData()
	{
		_dataID=SignInPartData.dataID;
	}
	
	public override string getDataClassName()
	{
		return "SignInPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj must be handed to endReadObj after the three fields.
		int _off1_=stream.startReadObj();
		
		lastLoginTime=stream.readLong();
		
		accumulatedDay=stream.readInt();
		
		continuousDay=stream.readInt();
		
		stream.endReadObj(_off1_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		stream.writeLong(lastLoginTime);
		
		stream.writeInt(accumulatedDay);
		
		stream.writeInt(continuousDay);
		
		stream.endWriteObj(_off1_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Reads must keep the order and widths of toWriteBytesSimple: a long followed by two ints.
		lastLoginTime=stream.readLong();
		
		accumulatedDay=stream.readInt();
		
		continuousDay=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(lastLoginTime);
		
		stream.writeInt(accumulatedDay);
		
		stream.writeInt(continuousDay);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is SignInPartData))
			return;
		
		SignInPartData mData=(SignInPartData)data;
		
		// All fields are values, so this shallow copy is already complete and matches toCopy.
		lastLoginTime=mData.lastLoginTime;
		
		accumulatedDay=mData.accumulatedDay;
		
		continuousDay=mData.continuousDay;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is SignInPartData))
			return;
		
		SignInPartData mData=(SignInPartData)data;
		
		lastLoginTime=mData.lastLoginTime;
		
		accumulatedDay=mData.accumulatedDay;
		
		continuousDay=mData.continuousDay;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		SignInPartData mData=(SignInPartData)data;
		
		// Returns false at the first differing field and true only when all three match.
		if(lastLoginTime!=mData.lastLoginTime)
			return false;
		
		if(accumulatedDay!=mData.accumulatedDay)
			return false;
		
		if(continuousDay!=mData.continuousDay)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("lastLoginTime");
		writer.sb.Append(':');
		writer.sb.Append(lastLoginTime);
		writer.writeEnter();
		
		
		writer.writeTabs();
		writer.sb.Append("accumulatedDay");
		writer.sb.Append(':');
		writer.sb.Append(accumulatedDay);
		writer.writeEnter();
		
		
		writer.writeTabs();
		writer.sb.Append("continuousDay");
		writer.sb.Append(':');
		writer.sb.Append(continuousDay);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets all three fields to zero, matching a freshly constructed object.
		lastLoginTime=0L;
		accumulatedDay=0;
		continuousDay=0;
	}
}
