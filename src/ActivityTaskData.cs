/*
 * Holds one task's save record, a parent and a sub ID, a start time and a list of unclaimed reward
 * IDs, and implements the BaseData hooks for them. The stream order is currTask, currParentId,
 * currSubId, startTime, then the list length followed by each int, and every reader must follow
 * that order. The full reader handles a currTask of another type, while the simple reader casts
 * directly. toShadowCopy shares the task object and the list with its source; toCopy clones the
 * task and copies the list values.
 */
using ShineEngine;

/// <summary>
/// 活动任务 数据
/// </summary>
public class ActivityTaskData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6384;

	/// <summary>
	/// 单项任务
	/// </summary>
	public AchievementSaveData currTask;

	/// <summary>
	/// 当前任务父活动ID
	/// </summary>
	public int currParentId;

	/// <summary>
	/// 当前任务自己的编号
	/// </summary>
	public int currSubId;

	/// <summary>
	/// 未领取的任务ID
	/// </summary>
	public IntList unreceivedReward;

	/// <summary>
	/// 开始时间
	/// </summary>
	public long startTime;

	public ActivityTaskData()
	{
		_dataID=dataID;
	}


	public override string getDataClassName()
	{
		return "ActivityTaskData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int len=stream.startReadObj();
		
		// The decoded object may be of another BaseData type. An exact AchievementSaveData is used
		// as it is. A type that AchievementSaveData derives from is shadow-copied into a fresh
		// AchievementSaveData. Any other type goes to throwTypeReadError.
		BaseData currTaskT=stream.readDataFullNotNull();
		
		if(currTaskT!=null)
		{
			if(currTaskT is AchievementSaveData)
			{
				currTask=(AchievementSaveData)currTaskT;
			}
			else
			{
				currTask=new AchievementSaveData();
				if(!currTaskT.GetType().IsAssignableFrom(typeof(AchievementSaveData)))
				{
					 stream.throwTypeReadError(typeof(AchievementSaveData),currTaskT.GetType());
				}
				currTask.shadowCopy(currTaskT);
			}
		}
		else
		{
			currTask=null;
		}

		currParentId=stream.readInt();

		currSubId=stream.readInt();

		startTime=stream.readLong();
		
		int len3=stream.readLen();
		
		
		// An existing list is cleared and grown to the incoming length rather than replaced. After
		// toShadowCopy, the object that shares this IntList therefore sees the new contents as
		// well.
		if(unreceivedReward!=null)
		{
			unreceivedReward.clear();
			unreceivedReward.ensureCapacity(len3);
		}
		else
		{
			unreceivedReward=new IntList();
		}
		
		IntList unreceivedReward_tempList=unreceivedReward;
		
		// The countdown only counts iterations. Values are appended in the order they are read, so
		// writing 5, 7, 9 with length 3 runs i3=2,1,0 and rebuilds 5, 7, 9.
		for(int i3=len3 - 1; i3 >= 0; --i3)
		{
			int unreceivedRewardT;
			unreceivedRewardT=stream.readInt();
			unreceivedReward_tempList.add(unreceivedRewardT);
		}
		
		stream.endReadObj(len);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();
		
		if(currTask!=null)
		{
			stream.writeDataFullNotNull(currTask);
		}
		else
		{
			nullObjError("currTask");
		}

		stream.writeInt(currParentId);

		stream.writeInt(currSubId);

		stream.writeLong(startTime);

		if(unreceivedReward!=null)
		{
			// The length is written even for an empty list, so the reader gets a zero count and
			// builds an empty list. A null list writes nothing and goes to nullObjError.
			stream.writeLen(unreceivedReward.size());
			if(!unreceivedReward.isEmpty())
			{
				int[] values=unreceivedReward.getValues();
				for(int i2=0,len2=unreceivedReward.length();i2<len2;i2++)
				{
					int v=values[i2];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("unreceivedReward");
		}
		
		stream.endWriteObj(pos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Unlike the full reader, this casts the result straight to AchievementSaveData and has no
		// conversion for another type.
		currTask=(AchievementSaveData)stream.readDataSimpleNotNull();

		currParentId=stream.readInt();

		currSubId=stream.readInt();

		startTime=stream.readLong();
		
		int len2=stream.readLen();
		
		
		if(unreceivedReward!=null)
		{
			unreceivedReward.clear();
			unreceivedReward.ensureCapacity(len2);
		}
		else
		{
			unreceivedReward=new IntList();
		}
		
		IntList unreceivedReward_tempList=unreceivedReward;
		
		for(int i2=len2 - 1; i2 >= 0; --i2)
		{
			int unreceivedRewardT;
			unreceivedRewardT=stream.readInt();
			unreceivedReward_tempList.add(unreceivedRewardT);
		}
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(currTask!=null)
		{
			stream.writeDataSimpleNotNull(currTask);
		}
		else
		{
			nullObjError("currTask");
		}

		stream.writeInt(currParentId);

		stream.writeInt(currSubId);

		stream.writeLong(startTime);

		if(unreceivedReward!=null)
		{
			stream.writeLen(unreceivedReward.size());
			if(!unreceivedReward.isEmpty())
			{
				int[] values=unreceivedReward.getValues();
				for(int i2=0,len2=unreceivedReward.length();i2<len2;i2++)
				{
					int v=values[i2];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("unreceivedReward");
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityTaskData))
			return;
		
		ActivityTaskData mData=(ActivityTaskData)data;

		// Copies references only: afterwards both objects hold the same AchievementSaveData and
		// the same IntList.
		currTask=mData.currTask;

		currParentId=mData.currParentId;

		currSubId=mData.currSubId;

		startTime=mData.startTime;

		unreceivedReward=mData.unreceivedReward;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityTaskData))
			return;
		
		ActivityTaskData mData=(ActivityTaskData)data;

		// currTask is duplicated through clone(), so the copy does not share it with the source.
		if(mData.currTask!=null)
		{
			currTask=(AchievementSaveData)mData.currTask.clone();
		}
		else
		{
			currTask=null;
			nullObjError("currTask");
		}

		currParentId=mData.currParentId;

		currSubId=mData.currSubId;

		startTime=mData.startTime;

		// Reuses this object's own list when it has one, clearing it first, then appends each
		// source value in order; a null source list leaves this list null.
		if(mData.unreceivedReward!=null)
		{
			if(unreceivedReward!=null)
			{
				unreceivedReward.clear();
				unreceivedReward.ensureCapacity(mData.unreceivedReward.size());
			}
			else
			{
				unreceivedReward=new IntList();
			}

			IntList unreceivedRewardT=unreceivedReward;
			if(!mData.unreceivedReward.isEmpty())
			{
				int[] values=mData.unreceivedReward.getValues();
				for(int i2=0,len2=mData.unreceivedReward.length();i2<len2;i2++)
				{
					int v=values[i2];
					unreceivedRewardT.add(v);
				}
			}
		}
		else
		{
			unreceivedReward=null;
			nullObjError("unreceivedReward");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		ActivityTaskData mData=(ActivityTaskData)data;

		if(mData.currTask!=null)
		{
			if(currTask==null)
				return false;
			else if(!currTask.dataEquals(mData.currTask))
				return false;
		}
		else if(currTask!=null)
		return false;
		if(currParentId!=mData.currParentId)
			return false;

		if(currSubId!=mData.currSubId)
			return false;

		if(startTime!=mData.startTime)
			return false;

		if(mData.unreceivedReward!=null)
		{
			if(unreceivedReward==null)
				return false;
			// The lists must match in length and at every position, so [1,2] and [2,1] are not
			// equal. The index runs from the end, but every position is still checked.
			if(unreceivedReward.size()!=mData.unreceivedReward.size())
				return false;
			IntList va=unreceivedReward;
			IntList vb=mData.unreceivedReward;
			for(int i=va.size() - 1;i >= 0;--i)
			{
				if(va.get(i) != vb.get(i))
					return false;
			};
		}
		else if(unreceivedReward!=null)
		return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("currTask");
		writer.sb.Append(':');
		if(currTask!=null)
		{
			currTask.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("AchievementSaveData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currParentId");
		writer.sb.Append(':');
		writer.sb.Append(currParentId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currSubId");
		writer.sb.Append(':');
		writer.sb.Append(currSubId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("unreceivedReward");
		writer.sb.Append(':');
		// The list prints as the label List<int>, the element count in parentheses, then one
		// index:value line per element between braces, or as =null.
		writer.sb.Append("List<int>");
		if(unreceivedReward!=null)
		{
			IntList lt=unreceivedReward;
			int lenT=lt.size();
			writer.sb.Append('(');
			writer.sb.Append(lenT);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<lenT;i++)
			{
				int v=lt.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// Allocates a default task and an empty list, so the writers, which report null fields,
		// have objects to serialize.
		currTask=new AchievementSaveData();
		currTask.initDefault();

		unreceivedReward=new IntList();
	}

	protected override void toRelease(DataPool pool)
	{
		currTask=null;

		currParentId=0;

		currSubId=0;

		startTime=0L;

		unreceivedReward=null;
	}
}
