/*
 * Holds win-streak state: the streak count, the completed task index, whether the task reward can
 * be claimed, a score, and a set of claimed score reward indices. The full and simple binary read
 * and write methods must agree on one field order, and that order is not the declaration order.
 * The copy methods either share the set reference or rebuild the set. Equality and the debug
 * string walk the set the same way, skipping its free value. toRelease clears every field for
 * pooling, so initDefault or a read must supply a new set afterward.
 */
using ShineEngine;

/// <summary>
/// 连胜一天
/// </summary>
public class LastWinFunOneData:BaseData
{
	/** 积分 */
	public int score;
	/** 连胜后能否领取积分任务奖励 */
	public bool canReceiveTaskReward;
	/** 当前完成的任务索引 */
	public int taskIndex;
	/** 连胜次数 */
	public int lastWinTimes;
	/** 已领取的积分r奖励索引 */
	public IntSet scoreReceiveIndexSet;
	
	/// <summary>
	/// Type identifier stored into _dataID by the constructor; each class in this document uses its
	/// own value (6277, 6318, 6319, 6284).
	/// </summary>
	public const int dataID=6277;
	
	public LastWinFunOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "LastWinFunOneData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the fields with startReadObj/endReadObj on the returned position,
		// matching the startWriteObj/endWriteObj pair in toWriteBytesFull, so the two methods only
		// work as a pair.
		int position = stream.startReadObj();
		// Fields are read as lastWinTimes, taskIndex, canReceiveTaskReward, score, then the set,
		// matching the write methods; reordering either side shifts every later value.
		this.lastWinTimes=stream.readInt();
		this.taskIndex=stream.readInt();
		this.canReceiveTaskReward=stream.readBoolean();
		this.score=stream.readInt();
		// The count says how many ints follow. An existing set is cleared and pre-sized for reuse,
		// otherwise a new one is made, so earlier keys never survive a read.
		int scoreReceiveIndexSetLen=stream.readLen();
		if(scoreReceiveIndexSet!=null)
		{
			scoreReceiveIndexSet.clear();
			scoreReceiveIndexSet.ensureCapacity(scoreReceiveIndexSetLen);
		}
		else
		{
			scoreReceiveIndexSet=new IntSet();
		}
		IntSet scoreReceiveIndexSetT=this.scoreReceiveIndexSet;
		// The counter only counts entries; since this is a set, read order does not matter. With a
		// count of 0 the loop does not run and the set stays empty.
		for(int scoreReceiveIndexSetI=scoreReceiveIndexSetLen - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
		{
			int k_1 = stream.readInt();
			scoreReceiveIndexSetT.add(k_1);
		}
		stream.endReadObj(position);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int position = stream.startWriteObj();
		stream.writeInt(this.lastWinTimes);
		stream.writeInt(this.taskIndex);
		stream.writeBoolean(this.canReceiveTaskReward);
		stream.writeInt(this.score);
		// When the set is null, no count or keys are written and nullObjError is called with the
		// field name.
		if(scoreReceiveIndexSet!=null)
		{
			stream.writeLen(scoreReceiveIndexSet.size());
			if(!scoreReceiveIndexSet.isEmpty())
			{
				// getKeys returns the backing key array, and slots equal to the free value are
				// skipped. For example, keys [free, 4, free, 7] walked from the end write 7 then
				// 4.
				int scoreReceiveIndexSetFreeVal=scoreReceiveIndexSet.getFreeValue();
				int[] scoreReceiveIndexSetKeys=scoreReceiveIndexSet.getKeys();
				for(int scoreReceiveIndexSetI=scoreReceiveIndexSetKeys.Length - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
				{
					int k_1=scoreReceiveIndexSetKeys[scoreReceiveIndexSetI];
					if(k_1!=scoreReceiveIndexSetFreeVal)
					{
						stream.writeInt(k_1);
					}
				}
			}
		}
		else
		{
			nullObjError("scoreReceiveIndexSet");
		}
		
		stream.endWriteObj(position);
	}
	
	/// <summary>
	/// Same field order as toReadBytesFull but without the startReadObj/endReadObj bracketing, so
	/// it pairs only with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.lastWinTimes=stream.readInt();
		this.taskIndex=stream.readInt();
		this.canReceiveTaskReward=stream.readBoolean();
		this.score=stream.readInt();
		int scoreReceiveIndexSetLen=stream.readLen();
		if(scoreReceiveIndexSet!=null)
		{
			scoreReceiveIndexSet.clear();
			scoreReceiveIndexSet.ensureCapacity(scoreReceiveIndexSetLen);
		}
		else
		{
			scoreReceiveIndexSet=new IntSet();
		}
		IntSet scoreReceiveIndexSetT=this.scoreReceiveIndexSet;
		for(int scoreReceiveIndexSetI=scoreReceiveIndexSetLen - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
		{
			int k_1 = stream.readInt();
			scoreReceiveIndexSetT.add(k_1);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.lastWinTimes);
		stream.writeInt(this.taskIndex);
		stream.writeBoolean(this.canReceiveTaskReward);
		stream.writeInt(this.score);
		if(scoreReceiveIndexSet!=null)
		{
			stream.writeLen(scoreReceiveIndexSet.size());
			if(!scoreReceiveIndexSet.isEmpty())
			{
				int scoreReceiveIndexSetFreeVal=scoreReceiveIndexSet.getFreeValue();
				int[] scoreReceiveIndexSetKeys=scoreReceiveIndexSet.getKeys();
				for(int scoreReceiveIndexSetI=scoreReceiveIndexSetKeys.Length - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
				{
					int k_1=scoreReceiveIndexSetKeys[scoreReceiveIndexSetI];
					if(k_1!=scoreReceiveIndexSetFreeVal)
					{
						stream.writeInt(k_1);
					}
				}
			}
		}
		else
		{
			nullObjError("scoreReceiveIndexSet");
		}
	}
	
	/// <summary>
	/// Shallow copy: the set reference is shared with the source, so later changes to either
	/// object's set show in both. A source of another type leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is LastWinFunOneData))
			return;
		
		LastWinFunOneData mData=(LastWinFunOneData)data;
		
		this.lastWinTimes=mData.lastWinTimes;
		this.taskIndex=mData.taskIndex;
		this.canReceiveTaskReward=mData.canReceiveTaskReward;
		this.score=mData.score;
		this.scoreReceiveIndexSet=mData.scoreReceiveIndexSet;
	}
	
	/// <summary>
	/// Deep copy: this object's set is cleared and refilled key by key, so the two objects end up
	/// with separate sets. A null source set makes this set null and calls nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is LastWinFunOneData))
			return;
		
		LastWinFunOneData mData=(LastWinFunOneData)data;
		
		this.lastWinTimes=mData.lastWinTimes;
		this.taskIndex=mData.taskIndex;
		this.canReceiveTaskReward=mData.canReceiveTaskReward;
		this.score=mData.score;
		if(mData.scoreReceiveIndexSet!=null)
		{
			if(scoreReceiveIndexSet!=null)
			{
				scoreReceiveIndexSet.clear();
				scoreReceiveIndexSet.ensureCapacity(mData.scoreReceiveIndexSet.size());
			}
			else
			{
				scoreReceiveIndexSet=new IntSet();
			}
			IntSet toScoreReceiveIndexSet=scoreReceiveIndexSet;
			if(!mData.scoreReceiveIndexSet.isEmpty())
			{
				int scoreReceiveIndexSetFreeVal=mData.scoreReceiveIndexSet.getFreeValue();
				int[] scoreReceiveIndexSetKeys=mData.scoreReceiveIndexSet.getKeys();
				for(int scoreReceiveIndexSetI=scoreReceiveIndexSetKeys.Length - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
				{
					int k_1=scoreReceiveIndexSetKeys[scoreReceiveIndexSetI];
					if(k_1!=scoreReceiveIndexSetFreeVal)
					{
						int k2=((int)k_1);
						toScoreReceiveIndexSet.add(k2);
					}
				}
			}
		}
		else
		{
			scoreReceiveIndexSet=null;
			nullObjError("scoreReceiveIndexSet");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be a LastWinFunOneData or an InvalidCastException is
		// thrown.
		LastWinFunOneData mData=(LastWinFunOneData)data;
		
		if(this.lastWinTimes!=mData.lastWinTimes)
			return false;
		if(this.taskIndex!=mData.taskIndex)
			return false;
		if(this.canReceiveTaskReward!=mData.canReceiveTaskReward)
			return false;
		if(this.score!=mData.score)
			return false;
		// Null on both sides counts as equal and null on one side does not. With equal sizes,
		// every key of this set being in the other is enough: {1,3} vs {3,1} is equal, while {1,3}
		// vs {1,4} fails at 3.
		if(mData.scoreReceiveIndexSet!=null)
		{
			if(scoreReceiveIndexSet==null)
				return false;
			if(scoreReceiveIndexSet.size()!=mData.scoreReceiveIndexSet.size())
			{
				return false;
			}
			IntSet otherScoreReceiveIndexSet=mData.scoreReceiveIndexSet;
			if(!scoreReceiveIndexSet.isEmpty())
			{
				int scoreReceiveIndexSetFreeVal=scoreReceiveIndexSet.getFreeValue();
				int[] scoreReceiveIndexSetKeys=scoreReceiveIndexSet.getKeys();
				for(int scoreReceiveIndexSetI=scoreReceiveIndexSetKeys.Length - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
				{
					int k_1=scoreReceiveIndexSetKeys[scoreReceiveIndexSetI];
					if(k_1!=scoreReceiveIndexSetFreeVal && !otherScoreReceiveIndexSet.contains(k_1))
					{
						return false;
					}
				}
			}
		}
		else if(scoreReceiveIndexSet!=null)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Debug text with one "name:value" line per field, in binary order. The set prints as
	/// "Set&lt;int&gt;(n)" followed by one key per line between writeLeftBrace and writeRightBrace,
	/// or as "Set&lt;int&gt;=null".
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("lastWinTimes");
		writer.sb.Append(':');
		writer.sb.Append(lastWinTimes);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("taskIndex");
		writer.sb.Append(':');
		writer.sb.Append(taskIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("canReceiveTaskReward");
		writer.sb.Append(':');
		writer.sb.Append(canReceiveTaskReward);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("scoreReceiveIndexSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(scoreReceiveIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(scoreReceiveIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!scoreReceiveIndexSet.isEmpty())
			{
				int val_scoreReceiveIndexSetFreeVal=scoreReceiveIndexSet.getFreeValue();
				int[] scoreReceiveIndexSetKeys=scoreReceiveIndexSet.getKeys();
				for(int scoreReceiveIndexSetI=scoreReceiveIndexSetKeys.Length - 1;scoreReceiveIndexSetI >= 0;--scoreReceiveIndexSetI)
				{
					int k_1=scoreReceiveIndexSetKeys[scoreReceiveIndexSetI];
					if(k_1!=val_scoreReceiveIndexSetFreeVal)
					{
						writer.writeTabs();
						writer.sb.Append(k_1);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	/// <summary>
	/// Supplies an empty set. toRelease nulls the set, so a pooled object needs this or a read
	/// before it can be written without nullObjError.
	/// </summary>
	public override void initDefault()
	{
		scoreReceiveIndexSet=new IntSet();
	}
	
	/// <summary>
	/// Resets every field for reuse from the pool. The set reference is dropped rather than
	/// cleared, so an object that shared it through toShadowCopy keeps its contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.lastWinTimes=0;
		this.taskIndex=0;
		this.canReceiveTaskReward=false;
		this.score=0;
		this.scoreReceiveIndexSet=null;
	}
}
