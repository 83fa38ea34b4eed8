/*
 * Carries a client message with three int fields, a DLC id, a building group id and an item id,
 * through the ShineEngine data layer. It serializes them in two ways: a full form wrapped as an
 * object, and a simple form of bare ints. It also copies them from another instance, compares
 * them, prints them for debugging and zeroes them when the instance is released to a pool. Every
 * path handles the fields in the same order: dlcId, groupID, itemID.
 */
using ShineEngine;

/// <summary>
/// 更新dlc建筑物子物品皮肤(cw->s)
/// </summary>
public class ChangeDlcBuildingItemSkinCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6175;
	
	/// <summary>
	/// DlcID
	/// </summary>
	public int dlcId;
	/// <summary>
	/// 建筑物组ID
	/// </summary>
	public int groupID;
	/// <summary>
	/// 物品ID
	/// </summary>
	public int itemID;
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public ChangeDlcBuildingItemSkinCWData()
	{
		// Stores the class constant in the inherited _dataID field, giving each new instance its
		// type number.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ChangeDlcBuildingItemSkinCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The three reads sit between startReadObj and endReadObj, matching the
		// startWriteObj/endWriteObj pair in toWriteBytesFull; the read order must stay dlcId,
		// groupID, itemID or values land in the wrong fields.
		int _num=stream.startReadObj();
		
		dlcId=stream.readInt();
		
		groupID=stream.readInt();
		
		itemID=stream.readInt();
		
		stream.endReadObj(_num);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _start_=stream.startWriteObj();
		
		stream.writeInt(dlcId);
		stream.writeInt(groupID);
		stream.writeInt(itemID);
		
		stream.endWriteObj(_start_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// The simple form has no object wrapper and is just three ints back to back, so it reads
		// correctly only against data written by toWriteBytesSimple.
		dlcId=stream.readInt();
		
		groupID=stream.readInt();
		
		itemID=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(dlcId);
		stream.writeInt(groupID);
		stream.writeInt(itemID);
	}
	
	/// <summary>
	/// 复制(潜拷贝)(将自己除基础以外的各属性,全部赋值到目标对象)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is ChangeDlcBuildingItemSkinCWData))
			return;
		
		// Fields are taken from the argument into this instance; an argument of another type
		// leaves them unchanged because of the check above.
		ChangeDlcBuildingItemSkinCWData dataT=(ChangeDlcBuildingItemSkinCWData)data;
		
		dlcId=dataT.dlcId;
		groupID=dataT.groupID;
		itemID=dataT.itemID;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)(将自己除基础以外的各属性,全部克隆/复制创建到目标对象上)(如为空,则创建一个)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is ChangeDlcBuildingItemSkinCWData))
			return;
		
		ChangeDlcBuildingItemSkinCWData dataT=(ChangeDlcBuildingItemSkinCWData)data;
		
		dlcId=dataT.dlcId;
		groupID=dataT.groupID;
		itemID=dataT.itemID;
		
	}
	
	/// <summary>
	/// 是否数据相等(排除基础判定)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// Fields are compared in serialization order, and the first difference returns false.
		ChangeDlcBuildingItemSkinCWData dataT=(ChangeDlcBuildingItemSkinCWData)data;
		
		if(dlcId!=dataT.dlcId)
			return false;
		if(groupID!=dataT.groupID)
			return false;
		if(itemID!=dataT.itemID)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("groupID");
		writer.sb.Append(':');
		writer.sb.Append(groupID);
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
	/// 惰性释放(每次用完后主动调用,来跟随释放)(new失效或不主动释放均不会释放)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Zeroing the fields makes a pooled instance look like a newly constructed one before
		// reuse.
		dlcId=0;
		groupID=0;
		itemID=0;
		
	}
}
