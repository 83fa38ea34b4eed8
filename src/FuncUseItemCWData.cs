/*
 * Records a function use on an item (function ID, index, count and item ID) as client offline work
 * data, and serializes, copies, compares and prints those four ints. Every serializer writes them
 * in the same order after the base class's fields: funcID, index, num, itemID. The full form wraps
 * them in an object frame and the simple form does not. All fields are plain ints, so the shallow
 * and deep copies do the same work, and toRelease resets each field to zero.
 */
using ShineEngine;

/// <summary>
/// 使用功能
/// </summary>
public class FuncUseItemCWData:ClientOfflineWorkData
{
	/** 类型ID */
	public const int dataID=6117;
	/** 功能ID */
	public int funcID;
	/** 下标 */
	public int index;
	/** 数量 */
	public int num;
	/** 物品ID */
	public int itemID;
	
	public FuncUseItemCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FuncUseItemCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The frame opened here is closed by endReadObj with the same offset once the last field
		// has been read.
		int _off1=stream.startReadObj();
		
		funcID=stream.readInt();
		
		index=stream.readInt();
		
		num=stream.readInt();
		
		itemID=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		// Only values are written here, with no field names, so any change to this order has to be
		// made in both readers as well.
		stream.writeInt(funcID);
		
		stream.writeInt(index);
		
		stream.writeInt(num);
		
		stream.writeInt(itemID);
		
		stream.endWriteObj(_off1);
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
		
		if(!(data is FuncUseItemCWData))
			return;
		
		FuncUseItemCWData mData=(FuncUseItemCWData)data;
		
		funcID=mData.funcID;
		
		index=mData.index;
		
		num=mData.num;
		
		itemID=mData.itemID;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is FuncUseItemCWData))
			return;
		
		FuncUseItemCWData mData=(FuncUseItemCWData)data;
		
		funcID=mData.funcID;
		
		index=mData.index;
		
		num=mData.num;
		
		itemID=mData.itemID;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast expects a FuncUseItemCWData; the check fails at the first of the four fields
		// that differs.
		FuncUseItemCWData mData=(FuncUseItemCWData)data;
		
		if(funcID!=mData.funcID)
			return false;
		
		if(index!=mData.index)
			return false;
		
		if(num!=mData.num)
			return false;
		
		if(itemID!=mData.itemID)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Prints one name:value line per field at the writer's current indent.
		writer.writeTabs();writer.sb.Append("funcID");writer.sb.Append(':');writer.sb.Append(funcID);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("index");writer.sb.Append(':');writer.sb.Append(index);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("num");writer.sb.Append(':');writer.sb.Append(num);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("itemID");writer.sb.Append(':');writer.sb.Append(itemID);writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		funcID=0;
		
		index=0;
		
		num=0;
		
		itemID=0;
	}
}
