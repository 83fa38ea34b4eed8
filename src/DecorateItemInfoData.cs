/*
 * Holds three decoration item counters: total, bought and used. Every byte form carries them as
 * totalNum, useNum, buyNum, which differs from the declaration order. A new field must therefore
 * be added to all four read and write methods at one agreed position.
 */
using ShineEngine;

/// <summary>
/// 装饰物信息
/// </summary>
public class DecorateItemInfoData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6326;

	/// <summary>
	/// 总装饰物数量
	/// </summary>
	public int totalNum;

	/// <summary>
	/// 已购买的装饰物数量
	/// </summary>
	public int buyNum;

	/// <summary>
	/// 已使用的装饰物数量
	/// </summary>
	public int useNum;

	public DecorateItemInfoData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DecorateItemInfoData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		// The full and simple forms carry the same three ints; the full form only adds the
		// startReadObj/endReadObj bracket.
		totalNum=stream.readInt();
		useNum=stream.readInt();
		buyNum=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(totalNum);
		stream.writeInt(useNum);
		stream.writeInt(buyNum);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		totalNum=stream.readInt();
		useNum=stream.readInt();
		buyNum=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(totalNum);
		stream.writeInt(useNum);
		stream.writeInt(buyNum);
	}
	
	/// <summary>
	/// With only value fields, shadow copy and full copy do the same thing. A source of another
	/// type is ignored and leaves the counts unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DecorateItemInfoData))
			return;
		
		DecorateItemInfoData mData=(DecorateItemInfoData)data;
		totalNum=mData.totalNum;
		useNum=mData.useNum;
		buyNum=mData.buyNum;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DecorateItemInfoData))
			return;
		
		DecorateItemInfoData mData=(DecorateItemInfoData)data;
		totalNum=mData.totalNum;
		useNum=mData.useNum;
		buyNum=mData.buyNum;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type test, and all three counters must match for equality.
		DecorateItemInfoData mData=(DecorateItemInfoData)data;
		
		if(totalNum!=mData.totalNum)
			return false;
		if(useNum!=mData.useNum)
			return false;
		if(buyNum!=mData.buyNum)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("totalNum");
		writer.sb.Append(':');
		writer.sb.Append(totalNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("useNum");
		writer.sb.Append(':');
		writer.sb.Append(useNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("buyNum");
		writer.sb.Append(':');
		writer.sb.Append(buyNum);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Nothing to set, since the counters are ints that start at 0 on a new instance.
	/// </summary>
	public override void initDefault()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		// Returns each counter to 0 for reuse from the pool.
		totalNum=0;
		useNum=0;
		buyNum=0;
	}

}
