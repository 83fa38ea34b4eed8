/*
 * Wraps a single int, the highest pack index that can be bought, and implements the framework's
 * read, write, copy, equality, print and pool-reset hooks for it. The full encoding places the int
 * inside object start/end markers and the simple encoding writes it bare, so each form must be
 * read by its matching method.
 */
using System;
using ShineEngine;

/// <summary>
/// 运营活动小额礼包单体数据
/// </summary>
public class OperationsActivitySmallAmountOneData:BaseData
{
	public new const int dataID=6315;

	/** 可购买的最高一档 */
	public int canBuyPackIndex=0;

	public OperationsActivitySmallAmountOneData()
	{
		_dataID=6315;
	}

	public override String getDataClassName() {return "OperationsActivitySmallAmountOneData";}

	///<summary>
	///读开头(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is closed by endReadObj after the single int is read.
		int _off1=stream.startReadObj();
		
		canBuyPackIndex=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	///<summary>
	///写开头(完整版)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(canBuyPackIndex);
		
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读开头(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		canBuyPackIndex=stream.readInt();
		
	}
	
	///<summary>
	///写开头(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(canBuyPackIndex);
	}
	
	///<summary>
	///复制(潜拷贝)(数据必须是同类型，下同)(不虚调父类)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is skipped and this object is left unchanged.
		if(!(data is OperationsActivitySmallAmountOneData))
			return;
		
		OperationsActivitySmallAmountOneData mData=(OperationsActivitySmallAmountOneData)data;
		
		canBuyPackIndex=mData.canBuyPackIndex;
		
	}
	
	///<summary>
	///复制(深拷贝)(不虚调父类)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OperationsActivitySmallAmountOneData))
			return;
		
		OperationsActivitySmallAmountOneData mData=(OperationsActivitySmallAmountOneData)data;
		
		// The field is a plain int, so this deep copy matches the shallow copy.
		canBuyPackIndex=mData.canBuyPackIndex;
		
	}
	
	///<summary>
	///数据是否相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		OperationsActivitySmallAmountOneData mData=(OperationsActivitySmallAmountOneData)data;
		
		if(canBuyPackIndex!=mData.canBuyPackIndex)
			return false;
		
		return true;
	}
	
	///<summary>
	///输出数据结构(ds:为了显示时瘦身，过滤了一些属性的显示:ds，pe，nd)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints canBuyPackIndex:value on one indented line.
		writer.writeTabs();
		writer.sb.Append("canBuyPackIndex");
		
		writer.sb.Append(':');
		
		writer.sb.Append(canBuyPackIndex);
		writer.writeEnter();
	}
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
	}
	
	///<summary>
	///回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		
		// Back to 0 for the pool, matching the field's initializer.
		canBuyPackIndex=0;
		
	}
}
