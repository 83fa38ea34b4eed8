/*
 * Stores an int id, an int times and a long exchangeTime as a BaseData with data ID 6198. The full
 * and simple binary forms write these three fields in the same order. The full form only adds
 * startWriteObj/endWriteObj or startReadObj/endReadObj around them. The copy, equality, dump and
 * release routines each touch the same three fields.
 */
using ShineEngine;

/// <summary>
/// 兑换商店子功能数据
/// </summary>
public class ExchangeShopChildToolData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6198;

	/** 所配数据id */
	public int id;

	/** 次数 */
	public int times;

	/** 上次兑换时间 */
	public long exchangeTime;
	public ExchangeShopChildToolData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名(实际类名)
	/// </summary>
	public override string getDataClassName()
	{
		return "ExchangeShopChildToolData";
	}
	
	/// <summary>
	/// Reads id, times and exchangeTime in that order; toWriteBytesFull and both simple methods
	/// must keep the same order.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int __tempPos=stream.startReadObj();
		id=stream.readInt();
		
		times=stream.readInt();
		
		exchangeTime=stream.readLong();
		
		stream.endReadObj(__tempPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int __tempPos=stream.startWriteObj();
		stream.writeInt(id);
		
		stream.writeInt(times);
		
		stream.writeLong(exchangeTime);
		
		stream.endWriteObj(__tempPos);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		
		times=stream.readInt();
		
		exchangeTime=stream.readLong();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		stream.writeInt(times);
		
		stream.writeLong(exchangeTime);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ExchangeShopChildToolData))
			return;
		
		ExchangeShopChildToolData dataT=(ExchangeShopChildToolData)data;
		
		id=dataT.id;
		times=dataT.times;
		exchangeTime=dataT.exchangeTime;
		
	}
	
	/// <summary>
	/// All three fields are value types, so this deep copy makes the same assignments as
	/// toShadowCopy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ExchangeShopChildToolData))
			return;
		
		ExchangeShopChildToolData dataT=(ExchangeShopChildToolData)data;
		
		id=dataT.id;
		times=dataT.times;
		exchangeTime=dataT.exchangeTime;
		
	}
	
	/// <summary>
	/// The cast is unchecked, so data must be an ExchangeShopChildToolData. Fields compare in
	/// declaration order, and the first difference returns false.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ExchangeShopChildToolData dataT=(ExchangeShopChildToolData)data;
		
		if(id!=dataT.id)
			return false;
		
		if(times!=dataT.times)
			return false;
		
		if(exchangeTime!=dataT.exchangeTime)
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
		writer.sb.Append("times");
		writer.sb.Append(':');
		writer.sb.Append(times);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("exchangeTime");
		writer.sb.Append(':');
		writer.sb.Append(exchangeTime);
		writer.writeEnter();
		
	}
	
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Zeroes all three fields so a pooled instance reads like a newly constructed one.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=default(int);
		times=default(int);
		exchangeTime=default(long);
		;
	}
}
