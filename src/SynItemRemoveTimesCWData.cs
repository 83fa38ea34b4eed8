/*
 * Carries an item id and a count to sync, as offline work data on top of ClientOfflineWorkData.
 * The base part always comes first, then itemId followed by num; the serializers, copies, equality
 * and text dump all keep that order.
 */
using ShineEngine;

/// <summary>
/// 同步道具移除次数(CW)
/// </summary>
public class SynItemRemoveTimesCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6430;
	
	/// <summary>
	/// 道具id
	/// </summary>
	public int itemId;
	
	/// <summary>
	/// 次数
	/// </summary>
	public int num;

	/// <summary>
	/// 构造
	/// </summary>
	public SynItemRemoveTimesCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SynItemRemoveTimesCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// Nested bracket for itemId and num after the base's full section; must mirror
		// toWriteBytesFull.
		int _readLen=stream.startReadObj();
		
		itemId=stream.readInt();
		num=stream.readInt();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeInt(itemId);
		stream.writeInt(num);
		
		stream.endWriteObj(_writeLenPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// Simple form: base fields, then itemId and num with no bracket. Example: item 2001 with
		// count 4 adds the ints 2001 and 4 after the base data.
		itemId=stream.readInt();
		num=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(itemId);
		stream.writeInt(num);
		
	}
	
	/// <summary>
	/// 构造影子拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// Base fields are copied before the type check, so they transfer even from a source of
		// another type.
		if(!(data is SynItemRemoveTimesCWData))
			return;
		
		SynItemRemoveTimesCWData dataT=(SynItemRemoveTimesCWData)data;
		
		itemId=dataT.itemId;
		num=dataT.num;
		
	}
	
	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is SynItemRemoveTimesCWData))
			return;
		
		SynItemRemoveTimesCWData dataT=(SynItemRemoveTimesCWData)data;
		
		itemId=dataT.itemId;
		num=dataT.num;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes a SynItemRemoveTimesCWData; comparison stops at the first mismatch.
		if(!base.toDataEquals(data))
			return false;
		
		SynItemRemoveTimesCWData dataT=(SynItemRemoveTimesCWData)data;
		
		if(this.itemId!=dataT.itemId)
			return false;
		
		if(this.num!=dataT.num)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 转文字描述
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// One line per field after the base lines, e.g. "itemId:2001" then "num:4".
		writer.writeTabs();
		writer.sb.Append("itemId");
		writer.sb.Append(':');
		writer.sb.Append(itemId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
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
		// Both fields return to 0 after the base reset.
		itemId=0;
		num=0;
		
	}

}
