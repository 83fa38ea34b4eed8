/*
 * Holds one order record of three values: an int order id and two long times. It reads and writes
 * them in a framed full form and an unframed simple form, copies and compares them, and prints
 * them as text. Every path uses the same field order: orderId, nextRefreshOrderTime,
 * orderFinalTime.
 */
using ShineEngine;

/// <summary>
/// 梦之花-订单(data)
/// </summary>
public class DreamFloristOrderData : BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6394;
	/// <summary>
	/// 订单ID
	/// </summary>
	public int orderId;
	/// <summary>
	/// 下次刷新时间
	/// </summary>
	public long nextRefreshOrderTime;
	/// <summary>
	/// 订单终结时间-用于限时功能
	/// </summary>
	public long orderFinalTime;
	
	public DreamFloristOrderData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristOrderData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The framing from startReadObj and endReadObj must enclose all three fields, to match
		// toWriteBytesFull.
		int _off1=stream.startReadObj();
		
		orderId=stream.readInt();
		
		nextRefreshOrderTime=stream.readLong();
		
		orderFinalTime=stream.readLong();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(orderId);
		
		stream.writeLong(nextRefreshOrderTime);
		
		stream.writeLong(orderFinalTime);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no framing; its field order must match toWriteBytesSimple.
		orderId=stream.readInt();
		
		nextRefreshOrderTime=stream.readLong();
		
		orderFinalTime=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(orderId);
		
		stream.writeLong(nextRefreshOrderTime);
		
		stream.writeLong(orderFinalTime);
	}
	
	/// <summary>
	/// Every field is a value, so this and toCopy give the same result.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DreamFloristOrderData))
			return;
		
		DreamFloristOrderData mData=(DreamFloristOrderData)data;
		
		orderId=mData.orderId;
		
		nextRefreshOrderTime=mData.nextRefreshOrderTime;
		
		orderFinalTime=mData.orderFinalTime;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DreamFloristOrderData))
			return;
		
		DreamFloristOrderData mData=(DreamFloristOrderData)data;
		
		orderId=mData.orderId;
		
		nextRefreshOrderTime=mData.nextRefreshOrderTime;
		
		orderFinalTime=mData.orderFinalTime;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check: a non-order argument makes the cast throw.
		DreamFloristOrderData mData=(DreamFloristOrderData)data;
		
		if(this.orderId!=mData.orderId)
		{
			return false;
		}
		
		if(this.nextRefreshOrderTime!=mData.nextRefreshOrderTime)
		{
			return false;
		}
		
		if(this.orderFinalTime!=mData.orderFinalTime)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("orderId");
		writer.sb.Append(':');
		writer.sb.Append(orderId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nextRefreshOrderTime");
		writer.sb.Append(':');
		writer.sb.Append(nextRefreshOrderTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("orderFinalTime");
		writer.sb.Append(':');
		writer.sb.Append(orderFinalTime);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Zeroes every field so a released instance compares equal to a new one.
		orderId=0;
		nextRefreshOrderTime=0L;
		orderFinalTime=0L;
	}
	
	
}
