/*
 * Request that tells the server to use an item within a function. It carries funcID from the base
 * request plus the bag index, the count and the item id. create fills all four. Both writers send
 * index, num and itemID as three ints in that order after the base fields, the full form inside an
 * object frame. release zeroes them for reuse from the pool.
 */
using ShineEngine;

/// <summary>
/// 功能使用物品(按背包下标; 数据ID代码里看不到, 取框架请求之后未用的1107)
/// </summary>
public class FuncUseItemRequest:FuncRRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1107;
	
	/** 下标 */
	public int index;
	/** 数量 */
	public int num;
	/** 物品ID */
	public int itemID;
	
	public FuncUseItemRequest()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FuncUseItemRequest";
	}
	
	/// <summary>
	/// 写入字节流(完整版): index, num, itemID, 同FuncUseItemCWData的次序
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// These writes are positional: reordering them would, for instance, put the count into the
		// index field for any reader that keeps the order above.
		stream.writeInt(index);
		stream.writeInt(num);
		stream.writeInt(itemID);
		stream.endWriteObj(_pos);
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
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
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
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		index=0;
		num=0;
		itemID=0;
	}
	
	/// <summary>
	/// 构造: 功能funcID下, 使用背包下标index的物品itemID共num个
	/// </summary>
	public static FuncUseItemRequest create(int funcID,int index,int num,int itemID)
	{
		FuncUseItemRequest re=new FuncUseItemRequest();
		re.funcID=funcID;
		re.index=index;
		re.num=num;
		re.itemID=itemID;
		return re;
	}
}
