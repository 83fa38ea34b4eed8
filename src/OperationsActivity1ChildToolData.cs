/*
 * Records one gift's purchase state: its id, how many times it was bought, and the last purchase
 * time as a long. The type carries these three fields through the full and simple binary formats,
 * copying, equality, text output and pool release.
 */
using ShineEngine;

public class OperationsActivity1ChildToolData:BaseData
{
	///<summary>
	/// 对应礼包ID
	///</summary>
	public int id;
	///<summary>
	/// 购买次数
	///</summary>
	public int buyTimes;
	///<summary>
	/// 最后购买时间
	///</summary>
	public long lastBuyTime;
	
	/// <summary>
	/// Must equal the value the constructor stores in _dataID.
	/// </summary>
	public const int dataID=6173;
	
	public OperationsActivity1ChildToolData()
	{
		_dataID=6173;
	}
	
	public override string getDataClassName()
	{
		return "OperationsActivity1ChildToolData";
	}
	
	/// <summary>
	/// The full format wraps the three fields between startReadObj and endReadObj; the order id,
	/// buyTimes, lastBuyTime must match toWriteBytesFull.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _lastPos=stream.startReadObj();
		id=stream.readInt();
		buyTimes=stream.readInt();
		lastBuyTime=stream.readLong();
		stream.endReadObj(_lastPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _lastPos=stream.startWriteObj();
		
		stream.writeInt(this.id);
		
		stream.writeInt(this.buyTimes);
		
		stream.writeLong(this.lastBuyTime);
		
		stream.endWriteObj(_lastPos);
	}
	
	/// <summary>
	/// Unframed reader for the simple format; it reads the same three fields in the same order that
	/// toWriteBytesSimple writes them.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		
		buyTimes=stream.readInt();
		
		lastBuyTime=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.id);
		
		stream.writeInt(this.buyTimes);
		
		stream.writeLong(this.lastBuyTime);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OperationsActivity1ChildToolData))
			return;
		
		OperationsActivity1ChildToolData mData=(OperationsActivity1ChildToolData)data;
		
		this.id=mData.id;
		
		this.buyTimes=mData.buyTimes;
		
		this.lastBuyTime=mData.lastBuyTime;
	}
	
	/// <summary>
	/// All fields are value types, so this copy gives the same result as toShadowCopy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OperationsActivity1ChildToolData))
			return;
		
		OperationsActivity1ChildToolData mData=(OperationsActivity1ChildToolData)data;
		
		this.id=mData.id;
		
		this.buyTimes=mData.buyTimes;
		
		this.lastBuyTime=mData.lastBuyTime;
	}
	
	/// <summary>
	/// Casts without a type check, so data must be this type; the two are equal only when all three
	/// fields match.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		OperationsActivity1ChildToolData mData=(OperationsActivity1ChildToolData)data;
		
		if(id!=mData.id)
			return false;
		
		if(buyTimes!=mData.buyTimes)
			return false;
		
		if(lastBuyTime!=mData.lastBuyTime)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("id");writer.sb.Append(':');writer.sb.Append(this.id);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("buyTimes");writer.sb.Append(':');writer.sb.Append(this.buyTimes);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("lastBuyTime");writer.sb.Append(':');writer.sb.Append(this.lastBuyTime);writer.writeEnter();
		
	}
	
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Zeroes every field so a pooled instance starts again from defaults.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.id=0;
		
		this.buyTimes=0;
		
		this.lastBuyTime=0L;
		
	}
}
