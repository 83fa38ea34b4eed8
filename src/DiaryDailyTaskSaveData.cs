/*
 * Stores one saved daily-task entry, made of an id, a start time, a completion time and an int
 * num, and serialises, copies, compares, prints and resets these fields through the BaseData
 * hooks. Every path handles them in the order id, num, startTime, taskCompleteTime rather than
 * their declaration order. The full and simple readers depend on the writers using exactly that
 * order.
 */
using ShineEngine;

/// <summary>
/// 日更任务保存数据
/// </summary>
public class DiaryDailyTaskSaveData:BaseData
{
	/// <summary>
	/// Type number of this data, repeated as _dataID in the constructor; the two must stay equal.
	/// </summary>
	public const int dataID=6196;

	///<summary>id</summary>
	public int id;
	///<summary>开始时间</summary>
	public long startTime;
	///<summary>完成时间(etc:活跃度完成时间，已完成任务的完成时间)</summary>
	public long taskCompleteTime;
	///<summary>(活跃度是否领取或者某个任务的进度)</summary>
	public int num;

	public DiaryDailyTaskSaveData()
	{
		_dataID=6196;
	}

	public override string getDataClassName()
	{
		return "DiaryDailyTaskSaveData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Byte layout is int id, int num, long startTime, long taskCompleteTime. Moving num after
		// startTime here without the same change in toWriteBytesFull would misread every field
		// after id.
		int startPos=stream.startReadObj();
		id=stream.readInt();
		num=stream.readInt();
		startTime=stream.readLong();
		taskCompleteTime=stream.readLong();
		stream.endReadObj(startPos);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int startPos=stream.startWriteObj();
		stream.writeInt(id);
		stream.writeInt(num);
		stream.writeLong(startTime);
		stream.writeLong(taskCompleteTime);
		stream.endWriteObj(startPos);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Simple form has the same four fields in the same order, without the
		// startReadObj/endReadObj wrapper.
		id=stream.readInt();
		num=stream.readInt();
		startTime=stream.readLong();
		taskCompleteTime=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Must mirror toReadBytesSimple field for field, because the simple form has no wrapper
		// around the fields.
		stream.writeInt(id);
		stream.writeInt(num);
		stream.writeLong(startTime);
		stream.writeLong(taskCompleteTime);
	}

	/// <summary>
	/// 复制数据(潜拷贝)(非强制协议使用)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// All four fields are value types, so this shallow copy and the deep copy below produce
		// the same result; a source of another type is ignored.
		if(!(data is DiaryDailyTaskSaveData))
			return;
		
		DiaryDailyTaskSaveData mData=(DiaryDailyTaskSaveData)data;
		
		id=mData.id;
		
		num=mData.num;
		
		startTime=mData.startTime;
		
		taskCompleteTime=mData.taskCompleteTime;
		
	}

	/// <summary>
	/// 复制数据(深拷贝)(非强制协议使用)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DiaryDailyTaskSaveData))
			return;
		
		DiaryDailyTaskSaveData mData=(DiaryDailyTaskSaveData)data;
		
		id=mData.id;
		
		num=mData.num;
		
		startTime=mData.startTime;
		
		taskCompleteTime=mData.taskCompleteTime;
		
	}

	/// <summary>
	/// 判断数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Fields are compared one at a time, and the first difference returns false.
		DiaryDailyTaskSaveData mData=(DiaryDailyTaskSaveData)data;
		
		if(id!=mData.id)
			return false;
		
		if(num!=mData.num)
			return false;
		
		if(startTime!=mData.startTime)
			return false;
		
		if(taskCompleteTime!=mData.taskCompleteTime)
			return false;
		
		return true;
	}

	/// <summary>
	/// 构造data字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints one "name:value" line per field, in the same order as the byte layout.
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
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("taskCompleteTime");
		writer.sb.Append(':');
		writer.sb.Append(taskCompleteTime);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// 回归到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Back to the zero values of a new instance, with both times reset to 0L, for reuse from
		// the pool.
		id=0;
		
		num=0;
		
		startTime=0L;
		
		taskCompleteTime=0L;
		
	}
}
