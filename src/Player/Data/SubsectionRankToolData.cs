/*
 * Adds a major and a minor segment index to the ranking tool data, so a player's place, score and
 * segment travel together. Every operation first runs the RankToolData step. The byte layout is
 * therefore the FuncToolData fields, then rank and value, then subsectionIndex and
 * subsectionSubIndex, each as an int. In the full format each class level opens and closes its own
 * section.
 */
using ShineEngine;

/// <summary>
/// 分段排行插件数据
/// </summary>
public class SubsectionRankToolData:RankToolData
{
	/// <summary>
	/// 所在大段(-1为未分段)
	/// </summary>
	public int subsectionIndex;

	/// <summary>
	/// 所在小段(-1为未分段)
	/// </summary>
	public int subsectionSubIndex;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2071;

	public SubsectionRankToolData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SubsectionRankToolData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// The two ints must be read in the same order toWriteBytesFull writes them: major segment,
		// then minor.
		subsectionIndex=stream.readInt();
		subsectionSubIndex=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(subsectionIndex);
		stream.writeInt(subsectionSubIndex);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		subsectionIndex=stream.readInt();
		subsectionSubIndex=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(subsectionIndex);
		stream.writeInt(subsectionSubIndex);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// When the source is only a RankToolData, the base step still copies rank and value, and
		// the segment fields here keep their old values.
		if(!(data is SubsectionRankToolData))
			return;

		SubsectionRankToolData mData=(SubsectionRankToolData)data;

		subsectionIndex=mData.subsectionIndex;
		subsectionSubIndex=mData.subsectionSubIndex;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SubsectionRankToolData))
			return;

		SubsectionRankToolData mData=(SubsectionRankToolData)data;

		subsectionIndex=mData.subsectionIndex;
		subsectionSubIndex=mData.subsectionSubIndex;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// All fields from the whole chain must match; the cast expects data to be a
		// SubsectionRankToolData.
		SubsectionRankToolData mData=(SubsectionRankToolData)data;

		if(subsectionIndex!=mData.subsectionIndex)
			return false;
		if(subsectionSubIndex!=mData.subsectionSubIndex)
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
		writer.sb.Append("subsectionIndex");
		writer.sb.Append(':');
		// For rank 12, value 900, segment 2 and sub-segment 0, the dump lists rank:12, value:900,
		// subsectionIndex:2 and subsectionSubIndex:0 on separate lines.
		writer.sb.Append(subsectionIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("subsectionSubIndex");
		writer.sb.Append(':');
		writer.sb.Append(subsectionSubIndex);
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

		// Both indices return to 0, not the -1 unsegmented marker, and initDefault sets neither.
		subsectionIndex=0;
		subsectionSubIndex=0;
	}
}
