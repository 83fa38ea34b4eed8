/*
 * Holds a flag, an int identifier and two long time values, and moves them between byte streams,
 * copies, compares and prints them. Every reader and writer uses the declaration order
 * (hasReturnReward, returnRewardID, giftStartTime, returnTime); the full variants add a
 * startReadObj/endReadObj or startWriteObj/endWriteObj bracket around the fields. toRelease zeroes
 * every field; initDefault sets nothing.
 */
using ShineEngine;

/// <summary>
/// 登入礼包奖励数据(tempPlayerData)
/// </summary>
public class ReturnRewardData:BaseData
{
	/// <summary>
	/// 是否有登入礼包
	/// </summary>
	public bool hasReturnReward;
	/// <summary>
	/// 登入礼包奖励ID
	/// </summary>
	public int returnRewardID;
	/// <summary>
	/// 登入礼包开始时间
	/// </summary>
	public long giftStartTime;
	/// <summary>
	/// 登入礼包截止时间
	/// </summary>
	public long returnTime;
	
	/// <summary>
	/// Type identifier stored in _dataID by the constructor.
	/// </summary>
	public const int dataID=6359;
	
	public ReturnRewardData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReturnRewardData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Reads a boolean, an int and two longs in that order; the order has to match
		// toWriteBytesFull exactly, since no field names are stored.
		int _off_=stream.startReadObj();
		//hasReturnReward
		this.hasReturnReward=stream.readBoolean();
		//returnRewardID
		this.returnRewardID=stream.readInt();
		//giftStartTime
		this.giftStartTime=stream.readLong();
		//returnTime
		this.returnTime=stream.readLong();
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		//hasReturnReward
		stream.writeBoolean(this.hasReturnReward);
		//returnRewardID
		stream.writeInt(this.returnRewardID);
		//giftStartTime
		stream.writeLong(this.giftStartTime);
		//returnTime
		stream.writeLong(this.returnTime);
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		//hasReturnReward
		this.hasReturnReward=stream.readBoolean();
		//returnRewardID
		this.returnRewardID=stream.readInt();
		//giftStartTime
		this.giftStartTime=stream.readLong();
		//returnTime
		this.returnTime=stream.readLong();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		//hasReturnReward
		stream.writeBoolean(this.hasReturnReward);
		//returnRewardID
		stream.writeInt(this.returnRewardID);
		//giftStartTime
		stream.writeLong(this.giftStartTime);
		//returnTime
		stream.writeLong(this.returnTime);
	}
	
	/// <summary>
	/// All four fields are value types, so this shallow copy gives the same result as toCopy.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ReturnRewardData))
			return;
			
		ReturnRewardData dataT=(ReturnRewardData)data;
		
		this.hasReturnReward=dataT.hasReturnReward;
		this.returnRewardID=dataT.returnRewardID;
		this.giftStartTime=dataT.giftStartTime;
		this.returnTime=dataT.returnTime;
	}
	
	/// <summary>
	/// 复制数据(to)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ReturnRewardData))
			return;
			
		ReturnRewardData dataT=(ReturnRewardData)data;
		//hasReturnReward
		this.hasReturnReward=dataT.hasReturnReward;
		//returnRewardID
		this.returnRewardID=dataT.returnRewardID;
		//giftStartTime
		this.giftStartTime=dataT.giftStartTime;
		//returnTime
		this.returnTime=dataT.returnTime;
	}
	
	/// <summary>
	/// 是否数据相同(to)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast requires data to be a ReturnRewardData; fields are compared in stream order and
		// the first mismatch returns false.
		ReturnRewardData dataT=(ReturnRewardData)data;
		//hasReturnReward
		if(this.hasReturnReward!=dataT.hasReturnReward)
			return false;
			
		//returnRewardID
		if(this.returnRewardID!=dataT.returnRewardID)
			return false;
			
		//giftStartTime
		if(this.giftStartTime!=dataT.giftStartTime)
			return false;
			
		//returnTime
		if(this.returnTime!=dataT.returnTime)
			return false;
			
		return true;
	}
	
	/// <summary>
	/// 写到字符串上(to)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//hasReturnReward
		writer.writeTabs();
		writer.sb.Append("hasReturnReward");
		writer.sb.Append(':');
		// The flag appends as True or False; the longs below print as raw numbers with no
		// conversion.
		writer.sb.Append(this.hasReturnReward);
		
		writer.writeEnter();
		//returnRewardID
		writer.writeTabs();
		writer.sb.Append("returnRewardID");
		writer.sb.Append(':');
		writer.sb.Append(this.returnRewardID);
		
		writer.writeEnter();
		//giftStartTime
		writer.writeTabs();
		writer.sb.Append("giftStartTime");
		writer.sb.Append(':');
		writer.sb.Append(this.giftStartTime);
		
		writer.writeEnter();
		//returnTime
		writer.writeTabs();
		writer.sb.Append("returnTime");
		writer.sb.Append(':');
		writer.sb.Append(this.returnTime);
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// Leaves all fields at their current values; a fresh instance starts with false and zeros.
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// 构造函数(进池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Returns every field to the same values a new instance starts with.
		this.hasReturnReward=false;
		this.returnRewardID=0;
		this.giftStartTime=0L;
		this.returnTime=0L;
	}
}
