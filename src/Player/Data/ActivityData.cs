/*
 * Holds one activity's state in five value fields and implements the BaseData hooks for it: both
 * binary formats, copying, comparison, text output and pool reset. Every hook handles the fields
 * in the same order: id, isRunning, isCanSee, lastTurnTime, joinTimes. A new field therefore has
 * to go in at the same position in each matching read and write. makeConfig attaches the
 * ActivityConfig entry for id, which sits outside all those hooks.
 */
using ShineEngine;

/// <summary>
/// 活动数据
/// </summary>
public class ActivityData:BaseData
{
	/// <summary>
	/// 活动ID
	/// </summary>
	public int id;

	/// <summary>
	/// 是否开启中
	/// </summary>
	public bool isRunning;

	/// <summary>
	/// 是否可见
	/// </summary>
	public bool isCanSee;

	/// <summary>
	/// 上次开关时间
	/// </summary>
	public long lastTurnTime;

	/// <summary>
	/// 参与次数
	/// </summary>
	public int joinTimes;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2065;

	public ActivityData()
	{
		// Each instance stores the class constant 2065 in the inherited _dataID field.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ActivityData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full format brackets the fields between startReadObj and endReadObj through the
		// returned offset. toWriteBytesFull writes the matching startWriteObj/endWriteObj bracket.
		int _off=stream.startReadObj();

		// Read order must match the writer exactly: int, bool, bool, long, int.
		id=stream.readInt();
		isRunning=stream.readBoolean();
		isCanSee=stream.readBoolean();
		lastTurnTime=stream.readLong();
		joinTimes=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeInt(id);
		stream.writeBoolean(isRunning);
		stream.writeBoolean(isCanSee);
		stream.writeLong(lastTurnTime);
		stream.writeInt(joinTimes);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same sequence as toWriteBytesSimple, with no object bracket around it.
		id=stream.readInt();
		isRunning=stream.readBoolean();
		isCanSee=stream.readBoolean();
		lastTurnTime=stream.readLong();
		joinTimes=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeBoolean(isRunning);
		stream.writeBoolean(isCanSee);
		stream.writeLong(lastTurnTime);
		stream.writeInt(joinTimes);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A non-ActivityData argument leaves this instance unchanged. Every field is a value type,
		// so this method and toCopy give the same result.
		if(!(data is ActivityData))
			return;

		ActivityData mData=(ActivityData)data;

		id=mData.id;
		isRunning=mData.isRunning;
		isCanSee=mData.isCanSee;
		lastTurnTime=mData.lastTurnTime;
		joinTimes=mData.joinTimes;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityData))
			return;

		ActivityData mData=(ActivityData)data;

		id=mData.id;
		isRunning=mData.isRunning;
		isCanSee=mData.isCanSee;
		lastTurnTime=mData.lastTurnTime;
		joinTimes=mData.joinTimes;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be an ActivityData. Fields are compared in
		// declaration order and the first mismatch returns false.
		ActivityData mData=(ActivityData)data;

		if(id!=mData.id)
			return false;
		if(isRunning!=mData.isRunning)
			return false;
		if(isCanSee!=mData.isCanSee)
			return false;
		if(lastTurnTime!=mData.lastTurnTime)
			return false;
		if(joinTimes!=mData.joinTimes)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field becomes one tab-indented line such as id:12. StringBuilder prints the bools
		// as True or False.
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isRunning");
		writer.sb.Append(':');
		writer.sb.Append(isRunning);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isCanSee");
		writer.sb.Append(':');
		writer.sb.Append(isCanSee);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastTurnTime");
		writer.sb.Append(':');
		writer.sb.Append(lastTurnTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("joinTimes");
		writer.sb.Append(':');
		writer.sb.Append(joinTimes);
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
		// Zeroes every serialized field. config is left as it is.
		id=0;
		isRunning=false;
		isCanSee=false;
		lastTurnTime=0L;
		joinTimes=0;
	}

	/// <summary>
	/// 配置(运行时)
	/// </summary>
	public ActivityConfig config;

	/// <summary>
	/// 构造配置
	/// </summary>
	public void makeConfig()
	{
		// Resolves config from the current id. config is not serialized, copied, compared or
		// released, so call this again after any read or copy that changes id.
		config=ActivityConfig.get(id);
	}
}
