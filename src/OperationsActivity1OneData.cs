/*
 * Holds two ints, a layer type and a country type, and implements the framework's read, write,
 * copy, compare, print and pool-reset hooks for them. Both encodings use the order layerType then
 * countryType, and the full form adds object start/end markers around them. Because both fields
 * are value types, shallow and deep copy do the same thing.
 */
using System;
using ShineEngine;

/// <summary>
/// 运营活动中的单个数据
/// </summary>
public class OperationsActivity1OneData:BaseData
{
	public new const int dataID=6296;

	/** 界面类型 */
	public int layerType;

	/** 国家类型 */
	public int countryType;

	public OperationsActivity1OneData()
	{
		_dataID=6296;
	}

	public override String getDataClassName() {return "OperationsActivity1OneData";}

	///<summary>
	///读开头(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj goes to endReadObj so this object's block is closed.
		int _off1=stream.startReadObj();
		
		layerType=stream.readInt();
		
		countryType=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	///<summary>
	///写开头(完整版)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(layerType);
		
		stream.writeInt(countryType);
		
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读开头(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Must read in the order toWriteBytesSimple writes: layerType, then countryType.
		layerType=stream.readInt();
		
		countryType=stream.readInt();
		
	}
	
	///<summary>
	///写开头(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(layerType);
		
		stream.writeInt(countryType);
	}
	
	///<summary>
	///复制(潜拷贝)(数据必须是同类型，下同)(不虚调父类)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored and this object keeps its values.
		if(!(data is OperationsActivity1OneData))
			return;
		
		OperationsActivity1OneData mData=(OperationsActivity1OneData)data;
		
		layerType=mData.layerType;
		
		countryType=mData.countryType;
		
	}
	
	///<summary>
	///复制(深拷贝)(不虚调父类)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OperationsActivity1OneData))
			return;
		
		OperationsActivity1OneData mData=(OperationsActivity1OneData)data;
		
		layerType=mData.layerType;
		
		countryType=mData.countryType;
		
	}
	
	///<summary>
	///数据是否相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast: the argument must be of this type.
		OperationsActivity1OneData mData=(OperationsActivity1OneData)data;
		
		if(layerType!=mData.layerType)
			return false;
		
		if(countryType!=mData.countryType)
			return false;
		
		return true;
	}
	
	///<summary>
	///输出数据结构(ds:为了显示时瘦身，过滤了一些属性的显示:ds，pe，nd)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints as name:value on its own indented line, e.g. layerType:2.
		writer.writeTabs();
		writer.sb.Append("layerType");
		
		writer.sb.Append(':');
		
		writer.sb.Append(layerType);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("countryType");
		
		writer.sb.Append(':');
		
		writer.sb.Append(countryType);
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
		
		// Pool release sets both fields back to 0, the same as a new instance.
		layerType=0;
		
		countryType=0;
		
	}
}
