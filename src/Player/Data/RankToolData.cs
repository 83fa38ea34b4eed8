/*
 * Holds a player's own place and score as a FuncToolData, and moves them through the engine's byte
 * streams, copies, comparison, text dump and pool reset. Each operation calls the FuncToolData
 * step first, so in both formats the parent's fields come before rank (int) and value (long).
 */
using ShineEngine;

/// <summary>
/// 排行插件数据(自己的名次与排行值)
/// </summary>
public class RankToolData:FuncToolData
{
	/// <summary>
	/// 名次(从1开始,-1为未上榜)
	/// </summary>
	public int rank;

	/// <summary>
	/// 排行值
	/// </summary>
	public long value;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2069;

	public RankToolData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RankToolData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The full format wraps these fields in a section opened here and closed by endReadObj
		// with the same offset; the simple reader reads them without this wrapping.
		int _off=stream.startReadObj();

		rank=stream.readInt();
		value=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(rank);
		stream.writeLong(value);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		rank=stream.readInt();
		value=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(rank);
		stream.writeLong(value);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is RankToolData))
			return;

		RankToolData mData=(RankToolData)data;

		// Both copy modes do the same work because the two fields are value types.
		rank=mData.rank;
		value=mData.value;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is RankToolData))
			return;

		RankToolData mData=(RankToolData)data;

		rank=mData.rank;
		value=mData.value;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// The direct cast relies on data being a RankToolData. Any difference in the base fields,
		// rank or value makes the result false.
		RankToolData mData=(RankToolData)data;

		if(rank!=mData.rank)
			return false;
		if(value!=mData.value)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("rank");
		writer.sb.Append(':');
		writer.sb.Append(rank);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(value);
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
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Resets to 0 rather than the -1 unranked marker; initDefault does not set either field.
		rank=0;
		value=0L;
	}
}
