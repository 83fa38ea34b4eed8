/*
 * Holds one finished achievement: its id, completion time and whether its reward was claimed, in
 * the form AchievementPart keeps in completeDatas. The full and simple byte forms carry the same
 * three fields in the same order; the full form is wrapped in the stream's object markers. Because
 * all fields are value types, the shallow and deep copies do the same work.
 */
using ShineEngine;

/// <summary>
/// 成就完成数据
/// </summary>
public class AchievementCompleteData:BaseData
{
	/// <summary>
	/// 成就ID
	/// </summary>
	public int id;

	/// <summary>
	/// 完成时间
	/// </summary>
	public long time;

	/// <summary>
	/// 是否已领奖
	/// </summary>
	public bool hasGotReward;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2053;

	public AchievementCompleteData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AchievementCompleteData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Reads must follow the order toWriteBytesFull writes: int, long, bool. Changing one side
		// means changing the other.
		int _off=stream.startReadObj();

		id=stream.readInt();
		time=stream.readLong();
		hasGotReward=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeInt(id);
		stream.writeLong(time);
		stream.writeBoolean(hasGotReward);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no object markers, so its field order must match toWriteBytesSimple
		// exactly.
		id=stream.readInt();
		time=stream.readLong();
		hasGotReward=stream.readBoolean();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeLong(time);
		stream.writeBoolean(hasGotReward);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type leaves this object unchanged.
		if(!(data is AchievementCompleteData))
			return;

		AchievementCompleteData mData=(AchievementCompleteData)data;

		id=mData.id;
		time=mData.time;
		hasGotReward=mData.hasGotReward;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AchievementCompleteData))
			return;

		AchievementCompleteData mData=(AchievementCompleteData)data;

		id=mData.id;
		time=mData.time;
		hasGotReward=mData.hasGotReward;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, unlike the copies, so callers must pass an
		// AchievementCompleteData.
		AchievementCompleteData mData=(AchievementCompleteData)data;

		if(id!=mData.id)
			return false;
		if(time!=mData.time)
			return false;
		if(hasGotReward!=mData.hasGotReward)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("time");
		writer.sb.Append(':');
		writer.sb.Append(time);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasGotReward");
		writer.sb.Append(':');
		writer.sb.Append(hasGotReward);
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
		// Fields go back to their defaults so a pooled instance does not carry an old id, time or
		// claim flag.
		id=0;
		time=0L;
		hasGotReward=false;
	}
}
