/*
 * Describes selling a quantity of one item from a given slot, carried as offline work data on top
 * of ClientOfflineWorkData. Each override defers to the base first and then handles index, num and
 * itemID in that fixed order, so the encodings, copies, equality and text dump stay aligned with
 * one another.
 */
using ShineEngine;

/// <summary>
/// 出售物品(CW)
/// </summary>
public class SellItemCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6144;
	
	/// <summary>
	/// 物品所在索引
	/// </summary>
	public int index;
	
	/// <summary>
	/// 出售数量
	/// </summary>
	public int num;
	
	/// <summary>
	/// 物品id
	/// </summary>
	public int itemID;

	/// <summary>
	/// 构造
	/// </summary>
	public SellItemCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SellItemCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The own fields sit in a nested bracket after the base's full section. Example: selling 3
		// of item 1001 from index 5 writes the base section, then 5, 3, 1001 inside the bracket.
		int _readLen=stream.startReadObj();
		
		index=stream.readInt();
		num=stream.readInt();
		itemID=stream.readInt();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeInt(index);
		stream.writeInt(num);
		stream.writeInt(itemID);
		
		stream.endWriteObj(_writeLenPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// No bracket in the simple form; the three ints follow the base's simple fields directly.
		index=stream.readInt();
		num=stream.readInt();
		itemID=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(index);
		stream.writeInt(num);
		stream.writeInt(itemID);
		
	}
	
	/// <summary>
	/// 构造影子拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// Base fields are copied even when the source is another type; only the three own fields
		// depend on the check.
		if(!(data is SellItemCWData))
			return;
		
		SellItemCWData dataT=(SellItemCWData)data;
		
		index=dataT.index;
		num=dataT.num;
		itemID=dataT.itemID;
		
	}
	
	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is SellItemCWData))
			return;
		
		SellItemCWData dataT=(SellItemCWData)data;
		
		index=dataT.index;
		num=dataT.num;
		itemID=dataT.itemID;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Short-circuits on the base result; the cast then requires a SellItemCWData.
		if(!base.toDataEquals(data))
			return false;
		
		SellItemCWData dataT=(SellItemCWData)data;
		
		if(this.index!=dataT.index)
			return false;
		
		if(this.num!=dataT.num)
			return false;
		
		if(this.itemID!=dataT.itemID)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 转文字描述
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Appends one line per field after the base's lines, e.g. "num:3".
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("itemID");
		writer.sb.Append(':');
		writer.sb.Append(itemID);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		
	}

	/// <summary>
	/// 清空数据(主要用于对象池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// All three fields go back to 0 after the base reset, so a pooled instance carries no
		// slot, count or item.
		index=0;
		num=0;
		itemID=0;
		
	}

}
