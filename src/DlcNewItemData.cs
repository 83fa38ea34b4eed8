/*
 * Carries four integers (coin count, ticket count, level ID and an id) through the BaseData
 * serialize, copy, compare, print and pool routines. Every method handles them in the same order,
 * coinNum, ticket, lvId, id, which is the wire order both read methods depend on. With no
 * reference fields, the deep copy matches the shallow copy and initDefault has nothing to set up.
 */
using ShineEngine;

/** dlc */
public class DlcNewItemData:BaseData
{
	/// <summary>
	/// Type number the constructor stores in _dataID; DlcItemData uses 6168.
	/// </summary>
	public const int dataID=6314;
	
	/** 金币数量 */
	public int coinNum;
	/** 票据数量 */
	public int ticket;
	/** 等级ID */
	public int lvId;
	/** 解锁建筑建筑ID */
	public int id;
	
	public DlcNewItemData()
	{
		_dataID=dataID;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "DlcNewItemData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full format wraps the four ints in the startReadObj/endReadObj frame, while the
		// simple format reads the same ints without it.
		int _lastPos=stream.startReadObj();
		
		coinNum=stream.readInt();
		
		ticket=stream.readInt();
		
		lvId=stream.readInt();
		
		id=stream.readInt();
		
		stream.endReadObj(_lastPos);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _lastIndex=stream.startWriteObj();
		
		stream.writeInt(coinNum);
		
		stream.writeInt(ticket);
		
		stream.writeInt(lvId);
		
		stream.writeInt(id);
		
		stream.endWriteObj(_lastIndex);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		coinNum=stream.readInt();
		
		ticket=stream.readInt();
		
		lvId=stream.readInt();
		
		id=stream.readInt();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(coinNum);
		
		stream.writeInt(ticket);
		
		stream.writeInt(lvId);
		
		stream.writeInt(id);
	}
	
	/** 复制(潜拷贝) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DlcNewItemData))
			return;
		
		DlcNewItemData mData=(DlcNewItemData)data;
		
		coinNum=mData.coinNum;
		
		ticket=mData.ticket;
		
		lvId=mData.lvId;
		
		id=mData.id;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is DlcNewItemData))
			return;
		
		DlcNewItemData mData=(DlcNewItemData)data;
		
		coinNum=mData.coinNum;
		
		ticket=mData.ticket;
		
		lvId=mData.lvId;
		
		id=mData.id;
	}
	
	/** 数据比较 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so a different data type fails it. Otherwise the first
		// mismatching field returns false.
		DlcNewItemData mData=(DlcNewItemData)data;
		
		if(coinNum!=mData.coinNum)
			return false;
		
		if(ticket!=mData.ticket)
			return false;
		
		if(lvId!=mData.lvId)
			return false;
		
		if(id!=mData.id)
			return false;
		
		return true;
	}
	
	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("coinNum");
		writer.sb.Append(':');
		writer.sb.Append(coinNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("ticket");
		writer.sb.Append(':');
		writer.sb.Append(ticket);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lvId");
		writer.sb.Append(':');
		writer.sb.Append(lvId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}
	
	/** 初始化初值 */
	public override void initDefault()
	{
	}
	
	/** 返回对象池 */
	protected override void toRelease(DataPool pool)
	{
		// Zeroes all four fields before the object goes back to the pool.
		coinNum=0;
		
		ticket=0;
		
		lvId=0;
		
		id=0;
	}
}
