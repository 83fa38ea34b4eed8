/*
 * Holds one inventory item: its id, count, slot index and disable time. It implements the BaseData
 * hooks for the full and simple binary formats, copying, comparison, text output and pool reset.
 * All hooks process the four fields in the same order: id, num, index, disableTime. MailData
 * stores instances of this class as attachments, writing them with writeDataFullNotNull or
 * writeDataSimpleNotNull and duplicating them with clone(). makeConfig resolves the ItemConfig for
 * id on demand.
 */
using ShineEngine;

/// <summary>
/// 物品数据
/// </summary>
public class ItemData:BaseData
{
	/// <summary>
	/// 物品ID
	/// </summary>
	public int id;

	/// <summary>
	/// 数目
	/// </summary>
	public int num;

	/// <summary>
	/// 所在格子序号
	/// </summary>
	public int index;

	/// <summary>
	/// 失效时间(毫秒,0为不失效)
	/// </summary>
	public long disableTime;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2050;

	public ItemData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ItemData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full format wraps the fields in a startReadObj/endReadObj bracket, and
		// toWriteBytesFull writes the matching bracket.
		int _off=stream.startReadObj();

		id=stream.readInt();
		num=stream.readInt();
		index=stream.readInt();
		disableTime=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeInt(id);
		stream.writeInt(num);
		stream.writeInt(index);
		stream.writeLong(disableTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Simple format: int, int, int, long in the same order as the full one, with no bracket.
		id=stream.readInt();
		num=stream.readInt();
		index=stream.readInt();
		disableTime=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeInt(num);
		stream.writeInt(index);
		stream.writeLong(disableTime);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A non-ItemData argument leaves this instance unchanged. All fields are values, so this
		// method and toCopy give the same result.
		if(!(data is ItemData))
			return;

		ItemData mData=(ItemData)data;

		id=mData.id;
		num=mData.num;
		index=mData.index;
		disableTime=mData.disableTime;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ItemData))
			return;

		ItemData mData=(ItemData)data;

		id=mData.id;
		num=mData.num;
		index=mData.index;
		disableTime=mData.disableTime;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be an ItemData. Fields are compared in order and the
		// first difference returns false.
		ItemData mData=(ItemData)data;

		if(id!=mData.id)
			return false;
		if(num!=mData.num)
			return false;
		if(index!=mData.index)
			return false;
		if(disableTime!=mData.disableTime)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints four tab-indented name:value lines, e.g. num:3.
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("disableTime");
		writer.sb.Append(':');
		writer.sb.Append(disableTime);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Every serialized field returns to zero; config keeps its last value.
		id=0;
		num=0;
		index=0;
		disableTime=0L;
	}

	/// <summary>
	/// 配置(运行时)
	/// </summary>
	public ItemConfig config;

	/// <summary>
	/// 构造配置
	/// </summary>
	public void makeConfig()
	{
		// Resolves config from the current id. config is outside serialization, copying,
		// comparison and release, so call this again whenever id changes.
		config=ItemConfig.get(id);
	}
}
