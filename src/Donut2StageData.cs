/*
 * Holds one stage: two ints named step and state, three long time values and a nested TaskData,
 * with BaseData byte, copy, equality and text operations over them. Every operation uses the order
 * step, state, startMakeTime, makefinishTime, task, startGettingTime, so the nested task sits
 * between the longs and readers must match that order exactly. The task is expected to be
 * non-null: writers report a null task through nullObjError, and initDefault creates and
 * initialises one.
 */
using ShineEngine;


/// <summary>
/// 甜甜圈阶段数据（Server）
/// </summary>
public class Donut2StageData:BaseData
{
	public const int dataID=6161;
	/// <summary> 阶段 </summary>
	public int step;
	/// <summary> 状态 </summary>
	public int state;
	/// <summary> 甜甜圈制作开始时间 </summary>
	public long startMakeTime;
	/// <summary> 甜甜圈制作结束时间 </summary>
	public long makefinishTime;
	/// <summary> 客户端制作以后入库数据 </summary>
	public TaskData task;
	/// <summary> 领奖时间 </summary>
	public long startGettingTime;
	public Donut2StageData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "Donut2StageData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();
		step=stream.readInt();
		state=stream.readInt();
		startMakeTime=stream.readLong();
		makefinishTime=stream.readLong();
		// An exact TaskData is kept. Otherwise a new TaskData is shadow-copied from the decoded
		// object, with throwTypeReadError called first when its type is not a base type of
		// TaskData.
		BaseData ddd;ddd=stream.readDataFullNotNull();if(ddd!=null){if(ddd is TaskData){task=(TaskData)ddd;}else{task=new TaskData();if(!ddd.GetType().IsAssignableFrom(typeof(TaskData))){stream.throwTypeReadError(typeof(TaskData),ddd.GetType());} task.shadowCopy(ddd);}}else{task=null;};
		startGettingTime=stream.readLong();
		stream.endReadObj(_off_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		stream.writeInt(step);
		stream.writeInt(state);
		stream.writeLong(startMakeTime);
		stream.writeLong(makefinishTime);
		// A null task skips the nested write and is reported through nullObjError.
		if(task!=null)
		{
			stream.writeDataFullNotNull((BaseData)task);
		}
		else
		{
			nullObjError("task");
		}
		stream.writeLong(startGettingTime);
		stream.endWriteObj(_off_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		step=stream.readInt();
		state=stream.readInt();
		startMakeTime=stream.readLong();
		makefinishTime=stream.readLong();
		// Unlike the full reader, this casts the nested object to TaskData without a type check.
		task=(TaskData)stream.readDataSimpleNotNull();
		startGettingTime=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(step);
		stream.writeInt(state);
		stream.writeLong(startMakeTime);
		stream.writeLong(makefinishTime);
		if(task!=null)
		{
			stream.writeDataSimpleNotNull((BaseData)task);
		}
		else
		{
			nullObjError("task");
		}
		stream.writeLong(startGettingTime);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is Donut2StageData))
			return;

		Donut2StageData mData=(Donut2StageData)data;
		step=mData.step;
		state=mData.state;
		startMakeTime=mData.startMakeTime;
		makefinishTime=mData.makefinishTime;
		// Shares the TaskData instance with the source; toCopy clones it instead.
		task=mData.task;
		startGettingTime=mData.startGettingTime;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is Donut2StageData))
			return;

		Donut2StageData mData=(Donut2StageData)data;
		step=mData.step;
		state=mData.state;
		startMakeTime=mData.startMakeTime;
		makefinishTime=mData.makefinishTime;
		if(mData.task!=null)
		{
			// Cloning gives this stage its own task, so later edits to the source task are not
			// seen here.
			task=(TaskData)mData.task.clone();
		}
		else
		{
			task=null;
			nullObjError("task");
		}
		startGettingTime=mData.startGettingTime;
	}

	protected override bool toDataEquals(BaseData data)
	{
		Donut2StageData mData=(Donut2StageData)data;
		if(step!=mData.step)
			return false;
		if(state!=mData.state)
			return false;
		if(startMakeTime!=mData.startMakeTime)
			return false;
		if(makefinishTime!=mData.makefinishTime)
			return false;
		// Tasks are compared with dataEquals, and a null task matches only another null task.
		if(mData.task!=null)
		{
			if(task==null)
				return false;
			if(!task.dataEquals(mData.task))
				return false;
		}
		else if(task!=null)
			return false;
		if(startGettingTime!=mData.startGettingTime)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("step");
		writer.sb.Append(':');
		writer.sb.Append(step);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("state");
		writer.sb.Append(':');
		writer.sb.Append(state);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startMakeTime");
		writer.sb.Append(':');
		writer.sb.Append(startMakeTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("makefinishTime");
		writer.sb.Append(':');
		writer.sb.Append(makefinishTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("task");
		writer.sb.Append(':');
		if(task!=null)
		{
			task.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("TaskData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startGettingTime");
		writer.sb.Append(':');
		writer.sb.Append(startGettingTime);
		writer.writeEnter();
	}

	/// <summary>
	/// Sets up only the task; the numeric fields keep their values, which are zero on a new or
	/// released instance.
	/// </summary>
	public override void initDefault()
	{
		task = new TaskData();
		task.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		// Resets every field to its default and drops the task reference, leaving task null until
		// initDefault or a read sets it again.
		step = 0;
		state = 0;
		startMakeTime = 0L;
		makefinishTime = 0L;
		task = null;
		startGettingTime = 0L;
	}
}
