/*
 * Holds one running achievement: its id and the TaskData that AchievementPart runs in the quest
 * part. The task is serialized as a nested data object. Writes and the deep copy expect it to be
 * non-null and report a null task through nullObjError. The shallow copy shares the same TaskData,
 * while the deep copy clones it. initDefault provides a fresh task, and release only drops the
 * reference.
 */
using ShineEngine;

/// <summary>
/// 成就数据(进行中)
/// </summary>
public class AchievementData:BaseData
{
	/// <summary>
	/// 成就ID
	/// </summary>
	public int id;

	/// <summary>
	/// 任务
	/// </summary>
	public TaskData task;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2052;

	public AchievementData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AchievementData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		id=stream.readInt();
		{
			// The nested object may come back as TaskData or a subclass, which is used as is.
			// Otherwise only a base type of TaskData is accepted, copied into a new TaskData by
			// shadowCopy; any other type goes to throwTypeReadError.
			BaseData task_b=stream.readDataFullNotNull();
			if(task_b!=null)
			{
				if(task_b is TaskData)
				{
					task=(TaskData)task_b;
				}
				else
				{
					task=new TaskData();
					if(!task_b.GetType().IsAssignableFrom(typeof(TaskData)))
					{
						stream.throwTypeReadError(typeof(TaskData),task_b.GetType());
					}
					task.shadowCopy(task_b);
				}
			}
			else
			{
				task=null;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeInt(id);
		// A null task is reported through nullObjError instead of being written.
		if(task!=null)
		{
			stream.writeDataFullNotNull(task);
		}
		else
		{
			nullObjError("task");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		// The simple read casts directly, with none of the type handling of the full read.
		task=(TaskData)stream.readDataSimpleNotNull();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		if(task!=null)
		{
			stream.writeDataSimpleNotNull(task);
		}
		else
		{
			nullObjError("task");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AchievementData))
			return;

		AchievementData mData=(AchievementData)data;

		id=mData.id;
		// The task reference is shared, so changes to the task show in both objects.
		task=mData.task;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AchievementData))
			return;

		AchievementData mData=(AchievementData)data;

		id=mData.id;
		if(mData.task!=null)
		{
			// Cloning gives this object its own TaskData, apart from the source's.
			task=(TaskData)mData.task.clone();
		}
		else
		{
			task=null;
			nullObjError("task");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		AchievementData mData=(AchievementData)data;

		if(id!=mData.id)
			return false;
		// Tasks are compared with dataEquals. Two null tasks are equal; a null task and a non-null
		// task are not.
		if(mData.task!=null)
		{
			if(task==null)
				return false;
			if(!task.dataEquals(mData.task))
				return false;
		}
		else if(task!=null)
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
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// A fresh default task lets a new object meet the non-null task rule for writes.
		task=new TaskData();
		task.initDefault();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		// Only the reference is cleared; the task itself is not released here.
		task=null;
	}
}
