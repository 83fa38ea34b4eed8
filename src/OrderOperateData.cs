/*
 * Pairs an order id string with an integer operate code and derives directly from BaseData, so
 * unlike the work records here no base fields are read, written or copied. On the wire operate
 * comes before orderId, the reverse of the field declarations, and every read and write method
 * keeps that order.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 操作订单后端验证数据
/// </summary>
public class OrderOperateData:BaseData
{
	public const int dataID=6345;
	
	///<summary>
	///订单id
	///</summary>
	public string orderId;
	
	///<summary>
	///操作
	///</summary>
	public int operate;
	
	public OrderOperateData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "OrderOperateData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		
		// With no base call, the object bracket holds only operate and orderId.
		int _numField=stream.startReadObj();
		
		operate=stream.readInt();
		
		orderId=stream.readUTF();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(operate);
		
		stream.writeUTF(orderId);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		
		operate=stream.readInt();
		
		orderId=stream.readUTF();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		
		stream.writeInt(operate);
		
		stream.writeUTF(orderId);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if (!(data is OrderOperateData))
			return;
		
		// Both copy methods assign the string reference; C# strings are immutable, so the two
		// forms behave the same here.
		OrderOperateData mata=(OrderOperateData)data;
		
		operate=mata.operate;
		
		orderId=mata.orderId;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if (!(data is OrderOperateData))
			return;
		
		OrderOperateData mata=(OrderOperateData)data;
		
		operate=mata.operate;
		
		orderId=mata.orderId;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		
		// No base comparison comes before this cast, so data must be an OrderOperateData or the
		// cast throws; orderId compares by value with !=.
		OrderOperateData mata=(OrderOperateData)data;
		
		if(operate!=mata.operate)
			return false;
		
		if(orderId!=mata.orderId)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("operate");
		writer.sb.Append(':');
		writer.sb.Append(operate);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("orderId");
		writer.sb.Append(':');
		writer.sb.Append(orderId);
		writer.writeEnter();
		;
	}
	
	public override void initDefault()
	{
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		
		operate=0;
		
		// Release sets orderId to an empty string rather than null.
		orderId="";
		
	}
}
