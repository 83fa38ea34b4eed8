/*
 * Holds one grid task's progress (its achievement save data, task id, finish, supplement and
 * reward flags, finish time and shared task config) and carries it through the BaseData lifecycle.
 * The full and simple stream methods write and read the fields in one fixed order that differs
 * from the declaration order, so each reader must mirror its writer exactly. Copy, equality, text
 * dump and pool release each walk the same seven fields. taskSaveData is treated as required
 * throughout, while taskData is optional and guarded by a presence flag in the streams.
 */
using ShineEngine;

/// <summary> 网格任务数据 </summary>
public class GridTaskItemData:BaseData
{
	/// <summary> 网格任务成就存储数据 </summary>
	public AchievementSaveData taskSaveData;
	/// <summary> 网格任务ID </summary>
	public int gridTaskId;
	/// <summary> 是否已完成 </summary>
	public bool isFinish;
	/// <summary> 是否已补签 </summary>
	public bool supplement;
	/// <summary> 完成时间 </summary>
	public long finishTime;
	/// <summary> 任务配置数据,任务共用 </summary>
	public TaskData taskData;
	/// <summary> 是否已领取奖励 </summary>
	public bool isReward;

	/// <summary>
	/// The constructor stores this value into the inherited _dataID, so every instance carries it.
	/// </summary>
	public const int dataID=6427;
	 
	public GridTaskItemData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName(){return "GridTaskItemData";}
	///<summary>读取全部属性数据到输出流(包括父类)</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj returns the object length that endReadObj consumes at the end of this
		// method, so every field read must stay between the two calls.
		int _dataLen=stream.startReadObj();
		{
			// taskSaveData has no presence flag ahead of it, which matches the writer, since the
			// writer always writes it. If the object read is an AchievementSaveData or a subclass,
			// it is taken as is. Otherwise a fresh AchievementSaveData is filled from it by
			// shadowCopy.
			var _tab=stream.readDataFullNotNull();
			if(_tab!=null)
			{if(_tab is AchievementSaveData _tab2)
			{taskSaveData=_tab2;}
			else
			{taskSaveData=new AchievementSaveData();
			// The read object must be a base type of AchievementSaveData. Any unrelated type is
			// reported through throwTypeReadError before the copy.
			if(!_tab.GetType().IsAssignableFrom(typeof(AchievementSaveData)))
			{stream.throwTypeReadError(typeof(AchievementSaveData),_tab.GetType());}
			taskSaveData.shadowCopy(_tab);}
			}
			else
			{taskSaveData=null;}
		}
		// These five reads follow the write order in toWriteBytesFull, with isReward before
		// finishTime, not the declaration order. Reordering either side alone misaligns every
		// later value.
		gridTaskId=stream.readInt();
		isFinish=stream.readBoolean();
		supplement=stream.readBoolean();
		isReward=stream.readBoolean();
		finishTime=stream.readLong();
		// A boolean flag precedes taskData. False means it was null when written, and no object
		// follows.
		if(stream.readBoolean())
		{var _tab1=stream.readDataFullNotNull();
			if(_tab1!=null)
			{if(_tab1 is TaskData _tab2)
			{taskData=_tab2;}
			else
			{taskData=new TaskData();
			if(!_tab1.GetType().IsAssignableFrom(typeof(TaskData)))
			{stream.throwTypeReadError(typeof(TaskData),_tab1.GetType());}
			taskData.shadowCopy(_tab1);}
			}
			else
			{taskData=null;}
		}
		else
		{taskData=null;}
		stream.endReadObj(_dataLen);
	}
	///<summary>写入全部属性数据到输出流(包括父类)</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _dataPos=stream.startWriteObj();
		// taskSaveData is required, so a null value goes to nullObjError and nothing is written
		// for it. taskData below is optional.
		if(taskSaveData!=null)
		{
			stream.writeDataFullNotNull(taskSaveData);
		}
		else
		{
			nullObjError("taskSaveData");
		}
		stream.writeInt(gridTaskId);
		stream.writeBoolean(isFinish);
		stream.writeBoolean(supplement);
		stream.writeBoolean(isReward);
		stream.writeLong(finishTime);
		// Writes the presence flag that toReadBytesFull checks before reading taskData.
		if(taskData!=null)
		{stream.writeBoolean(true);
			stream.writeDataFullNotNull(taskData);
		}
		else
		{stream.writeBoolean(false);}
		stream.endWriteObj(_dataPos);
	}
	///<summary>读取简版属性数据到输出流(只包括自己)</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple format casts directly, with no type fallback as in the full read. The field
		// order matches toWriteBytesSimple.
		taskSaveData=(AchievementSaveData)stream.readDataSimpleNotNull();
		gridTaskId=stream.readInt();
		isFinish=stream.readBoolean();
		supplement=stream.readBoolean();
		isReward=stream.readBoolean();
		finishTime=stream.readLong();
		if(stream.readBoolean())
		{taskData=(TaskData)stream.readDataSimpleNotNull();}
		else
		{taskData=null;}
	}
	///<summary>写入简版属性数据到输出流(只包括自己)</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(taskSaveData!=null)
		{
			stream.writeDataSimpleNotNull(taskSaveData);
		}
		else
		{
			nullObjError("taskSaveData");
		}
		stream.writeInt(gridTaskId);
		stream.writeBoolean(isFinish);
		stream.writeBoolean(supplement);
		stream.writeBoolean(isReward);
		stream.writeLong(finishTime);
		if(taskData!=null)
		{stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(taskData);
		}
		else
		{stream.writeBoolean(false);}
	}
	///<summary>复制(潜拷贝)(非NaN的属性)</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Anything that is not a GridTaskItemData is ignored and leaves this instance unchanged.
		if(!(data is GridTaskItemData))
			return;
		GridTaskItemData mData=(GridTaskItemData)data;
		// Shares the nested object references with the source rather than cloning them, so later
		// changes to either nested object show in both instances.
		taskSaveData=mData.taskSaveData;
		gridTaskId=mData.gridTaskId;
		isFinish=mData.isFinish;
		supplement=mData.supplement;
		isReward=mData.isReward;
		finishTime=mData.finishTime;
		taskData=mData.taskData;
	}
	///<summary>复制(深拷贝)(全部)</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is GridTaskItemData)) return;
		GridTaskItemData mData=(GridTaskItemData)data;
		if(mData.taskSaveData!=null)
		{
			// Unlike toShadowCopy, this clones the nested objects, so the copy does not share them
			// with the source.
			taskSaveData=(AchievementSaveData)mData.taskSaveData.clone();
		}
		else
		{
			taskSaveData=null;
			// A null source taskSaveData still goes to nullObjError after the field is set to
			// null, while a null taskData is copied as null without any error.
			nullObjError("taskSaveData");
		}
		gridTaskId=mData.gridTaskId;
		isFinish=mData.isFinish;
		supplement=mData.supplement;
		isReward=mData.isReward;
		finishTime=mData.finishTime;
		if(mData.taskData!=null)
		{
			taskData=(TaskData)mData.taskData.clone();
		}
		else
		{
			taskData=null;
		}
	}
	///<summary>是否数据一致</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so callers must pass a GridTaskItemData. Two null nested
		// objects count as equal; one null and one not do not.
		GridTaskItemData mData=(GridTaskItemData)data;
		if(mData.taskSaveData!=null)
		{
			if(taskSaveData==null)
				return false;
			if(!taskSaveData.dataEquals(mData.taskSaveData))
				return false;
		}
		else if(taskSaveData!=null)
			return false;
		if(gridTaskId!=mData.gridTaskId)
			return false;
		if(isFinish!=mData.isFinish)
			return false;
		if(supplement!=mData.supplement)
			return false;
		if(isReward!=mData.isReward)
			return false;
		if(finishTime!=mData.finishTime)
			return false;
		if(mData.taskData!=null)
		{
			if(taskData==null)
				return false;
			if(!taskData.dataEquals(mData.taskData))
				return false;
		}
		else if(taskData!=null)
			return false;
		return true;
	}
	///<summary>自身数据写入字符串</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field is written as a tabbed name:value line. Nested objects write their own text,
		// and a null one prints its type name followed by =null.
		writer.writeTabs();
		writer.sb.Append("taskSaveData");
		writer.sb.Append(':');
		if(taskSaveData!=null)
		{
			taskSaveData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("AchievementSaveData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gridTaskId");
		writer.sb.Append(':');
		writer.sb.Append(gridTaskId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isFinish");
		writer.sb.Append(':');
		writer.sb.Append(isFinish);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("supplement");
		writer.sb.Append(':');
		writer.sb.Append(supplement);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isReward");
		writer.sb.Append(':');
		writer.sb.Append(isReward);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("finishTime");
		writer.sb.Append(':');
		writer.sb.Append(finishTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("taskData");
		writer.sb.Append(':');
		if(taskData!=null)
		{
			taskData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("TaskData=null");
		}
		writer.writeEnter();
	}

	/// <summary>初始化初值</summary>
	public override void initDefault()
	{
		// Only taskSaveData is created, matching its required role in the writers; taskData stays
		// null.
		taskSaveData=new AchievementSaveData();
		taskSaveData.initDefault();
	}

	/// <summary>回收到池</summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets every field to its default before the instance goes back to the pool.
		taskSaveData=null;
		gridTaskId=0;
		isFinish=false;
		supplement=false;
		isReward=false;
		finishTime=0;
		taskData=null;
	}
}
