/*
 * Holds four integers, funcID, index, num and itemID, as a client offline work record, carried
 * through stream, copy, equality and print methods after the ClientOfflineWorkData base fields.
 * Every method handles them in the same order, funcID, index, num, itemID, which is the byte
 * layout for both full and simple forms. The full form adds a startReadObj/endReadObj bracket and
 * the simple form does not, so data read in the other form would be misparsed.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 删除包裹道具
/// </summary>
public class RemoveItemCWData:ClientOfflineWorkData
{
	public const int dataID=6270;
	
	///<summary>
	///功能id
	///</summary>
	public int funcID;
	
	///<summary>
	///包裹索引
	///</summary>
	public int index;
	
	///<summary>
	///数量
	///</summary>
	public int num;
	
	///<summary>
	///道具id
	///</summary>
	public int itemID;
	
	public RemoveItemCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RemoveItemCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _numField=stream.startReadObj();
		
		// Reading must follow the writers' order; swapping index and num would quietly exchange
		// their values, since both are plain ints.
		funcID=stream.readInt();
		
		index=stream.readInt();
		
		num=stream.readInt();
		
		itemID=stream.readInt();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(funcID);
		
		stream.writeInt(index);
		
		stream.writeInt(num);
		
		stream.writeInt(itemID);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		funcID=stream.readInt();
		
		index=stream.readInt();
		
		num=stream.readInt();
		
		itemID=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(funcID);
		
		stream.writeInt(index);
		
		stream.writeInt(num);
		
		stream.writeInt(itemID);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// For an argument of another type the method returns after the base copy, leaving these
		// four fields unchanged.
		if (!(data is RemoveItemCWData))
			return;
		
		RemoveItemCWData mata=(RemoveItemCWData)data;
		
		funcID=mata.funcID;
		
		index=mata.index;
		
		num=mata.num;
		
		itemID=mata.itemID;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if (!(data is RemoveItemCWData))
			return;
		
		RemoveItemCWData mata=(RemoveItemCWData)data;
		
		funcID=mata.funcID;
		
		index=mata.index;
		
		num=mata.num;
		
		itemID=mata.itemID;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		RemoveItemCWData mata=(RemoveItemCWData)data;
		
		// Fields are compared in declaration order, and the first difference returns false.
		if(funcID!=mata.funcID)
			return false;
		
		if(index!=mata.index)
			return false;
		
		if(num!=mata.num)
			return false;
		
		if(itemID!=mata.itemID)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Each field prints as one tabbed name:value line, for example num:5.
		writer.writeTabs();
		writer.sb.Append("funcID");
		writer.sb.Append(':');
		writer.sb.Append(funcID);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("itemID");
		writer.sb.Append(':');
		writer.sb.Append(itemID);
		writer.writeEnter();
		;
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Release resets all four fields to zero for pooled reuse.
		funcID=0;
		
		index=0;
		
		num=0;
		
		itemID=0;
		
	}
}
