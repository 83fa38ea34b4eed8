/*
 * Holds the state of an air-balloon activity: a long and six ints, plus a set of stage numbers, an
 * int-to-int map and an int-to-IntList map. It implements the BaseData hooks that move this state
 * between byte streams, other instances and debug text. Every byte path reads and writes the same
 * fixed order: joinActivityTime, stageNum, stageId, curHp, winningTaskIndex, winningStreakNum,
 * winningStreakTaskTime, then gainedRewardStageNumSet, stageStepInfoMap and winningRewardRecords.
 * Each reader must therefore change together with its writer. The full variants wrap that sequence
 * in a start/end object bracket and the simple variants write it bare. initDefault and toRelease
 * create and drop the collections around a pooled object's life.
 */
using ShineEngine;

/// <summary>
/// hot气球数据
/// </summary>
public class AirBalloonData:BaseData
{
	/** 参与活动时间 */
	public long joinActivityTime;
	/** 进行到第几关 */
	public int stageNum;
	/** 数据ID */
	public const int dataID=6363;
	/** 连胜奖励领取记录 */
	public IntObjectMap<IntList> winningRewardRecords;
	/** 连胜天数 */
	public int winningStreakNum;
	/** []IntSet */
	public IntSet gainedRewardStageNumSet;
	/// <summary>
	/// Read, written, copied and compared like the other int fields; nothing in this class limits
	/// its range.
	/// </summary>
	public int curHp;
	/** []IntIntMap */
	public IntIntMap stageStepInfoMap;
	/** 预设id:StageConfig */
	public int stageId;
	/** 任务索引 */
	public int winningTaskIndex=-1;
	/** 连胜记录执行次数 */
	public int winningStreakTaskTime=1;
	
	/// <summary>
	/// Only _dataID is set here. The collections stay null until initDefault, a read or toCopy
	/// fills them, while winningTaskIndex and winningStreakTaskTime keep their initializers of -1
	/// and 1.
	/// </summary>
	public AirBalloonData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		// Returns a fixed literal, so renaming the class does not change this string.
		return "AirBalloonData";
	}
	
	///<summary>
	///读取字节流(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here goes back to endReadObj after the last field. This bracket is
		// what separates the full format from the simple one, whose reader has none.
		int _off1=stream.startReadObj();
		// The scalar order must match toWriteBytesFull exactly: the long first, then six ints with
		// stageId before curHp. This differs from the declaration order.
		joinActivityTime=stream.readLong();
		stageNum=stream.readInt();
		stageId=stream.readInt();
		curHp=stream.readInt();
		winningTaskIndex=stream.readInt();
		winningStreakNum=stream.readInt();
		winningStreakTaskTime=stream.readInt();
		{
			int len=stream.readLen();
			// An existing set is cleared and reused rather than replaced, so any other holder of
			// the same reference, such as a shadow copy, sees the new contents. A new IntSet gets
			// no capacity hint, unlike the two maps below.
			if(gainedRewardStageNumSet!=null)
			{
				gainedRewardStageNumSet.clear();
				gainedRewardStageNumSet.ensureCapacity(len);
			}
			else
				gainedRewardStageNumSet=new IntSet();
			IntSet dic=gainedRewardStageNumSet;
		
			// Counting down from len-1 just runs the loop len times. With len 0 the set stays
			// empty. Elements arrive in the writer's slot order, which means nothing for a set.
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				k=stream.readInt();
				dic.add(k);
			}
		}
		{
			int len=stream.readLen();
			if(stageStepInfoMap!=null)
			{
				stageStepInfoMap.clear();
				stageStepInfoMap.ensureCapacity(len);
			}
			else
				stageStepInfoMap=new IntIntMap(len);
			IntIntMap dic=stageStepInfoMap;
		
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				int v;
				k=stream.readInt();
				v=stream.readInt();
				dic.put(k,v);
			}
		}
		{
			int len=stream.readLen();
			if(winningRewardRecords!=null)
			{
				winningRewardRecords.clear();
				winningRewardRecords.ensureCapacity(len);
			}
			else
				winningRewardRecords=new IntObjectMap<IntList>(len);
			IntObjectMap<IntList> dic=winningRewardRecords;
		
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				IntList v;
				k=stream.readInt();
				// Each value list has its own length prefix and is read into a newly allocated
				// IntList, so the old lists dropped by clear() are never refilled.
				int len1=stream.readLen();
				v=new IntList();
				IntList list=v;
				// Values are appended in stream order, and the writer emits them from index 0
				// upward, so list order survives a round trip. For example, [5,7] goes out as
				// length 2, 5, 7 and comes back as [5,7].
				for(int i1=len1 - 1;i1 >= 0;--i1)
				{
					int v1;
					v1=stream.readInt();
					list.add(v1);
				}
				dic.put(k,v);
			}
		}
		stream.endReadObj(_off1);
	}
	
	///<summary>
	///写入字节流(完整版)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Pairs with endWriteObj at the end; everything between them is the same sequence the
		// simple writer emits.
		int _off1=stream.startWriteObj();
		stream.writeLong(joinActivityTime);
		stream.writeInt(stageNum);
		stream.writeInt(stageId);
		stream.writeInt(curHp);
		stream.writeInt(winningTaskIndex);
		stream.writeInt(winningStreakNum);
		stream.writeInt(winningStreakTaskTime);
		// A null collection writes nothing for this field and is only reported through
		// nullObjError. initDefault gives a fresh object non-null collections so this branch is
		// not taken.
		if(gainedRewardStageNumSet!=null)
		{
			stream.writeLen(gainedRewardStageNumSet.size());
			if(!gainedRewardStageNumSet.isEmpty())
			{
				// The keys array is walked backwards over every slot. Slots holding getFreeValue()
				// are treated as empty and skipped, so only occupied entries follow the length.
				int ka=gainedRewardStageNumSet.getFreeValue();
				int[] values=gainedRewardStageNumSet.getKeys();
				for(int i=values.Length - 1;i >= 0;--i)
				{
					int k=values[i];
					if(k!=ka)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("gainedRewardStageNumSet");
		}
		if(stageStepInfoMap!=null)
		{
			stream.writeLen(stageStepInfoMap.size());
			if(!stageStepInfoMap.isEmpty())
			{
				int ka=stageStepInfoMap.getFreeValue();
				int[] keys=stageStepInfoMap.getKeys();
				int[] values=stageStepInfoMap.getValues();
				// keys and values are parallel slot arrays, so values[i] is the value belonging to
				// keys[i].
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						int v=values[i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("stageStepInfoMap");
		}
		if(winningRewardRecords!=null)
		{
			// Each entry goes out as its key, then the list length, then the list's ints. For
			// example, key 4 with [9] writes 4, 1, 9.
			stream.writeLen(winningRewardRecords.size());
			if(!winningRewardRecords.isEmpty())
			{
				int ka=winningRewardRecords.getFreeValue();
				int[] keys=winningRewardRecords.getKeys();
				IntList[] values=winningRewardRecords.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						IntList v=values[i];
						stream.writeInt(k);
						// A null list is reported through nullObjError instead of having its
						// length and contents written.
						if(v!=null)
						{
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int[] values1=v.getValues();
								int len1=v.length();
								// The loop is bounded by length() rather than the backing array's
								// Length, and runs from index 0 so the reader rebuilds the same
								// order.
								for(int i1=0;i1<len1;++i1)
								{
									int v1=values1[i1];
									stream.writeInt(v1);
								}
							}
						}
						else
						{
							nullObjError("winningRewardRecordsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("winningRewardRecords");
		}
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Uses the same field order and collection reuse as toReadBytesFull but has no
		// startReadObj/endReadObj bracket, so it matches only what toWriteBytesSimple produces.
		joinActivityTime=stream.readLong();
		stageNum=stream.readInt();
		stageId=stream.readInt();
		curHp=stream.readInt();
		winningTaskIndex=stream.readInt();
		winningStreakNum=stream.readInt();
		winningStreakTaskTime=stream.readInt();
		{
			int len=stream.readLen();
			if(gainedRewardStageNumSet!=null)
			{
				gainedRewardStageNumSet.clear();
				gainedRewardStageNumSet.ensureCapacity(len);
			}
			else
				gainedRewardStageNumSet=new IntSet();
			IntSet dic=gainedRewardStageNumSet;
		
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				k=stream.readInt();
				dic.add(k);
			}
		}
		{
			int len=stream.readLen();
			if(stageStepInfoMap!=null)
			{
				stageStepInfoMap.clear();
				stageStepInfoMap.ensureCapacity(len);
			}
			else
				stageStepInfoMap=new IntIntMap(len);
			IntIntMap dic=stageStepInfoMap;
		
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				int v;
				k=stream.readInt();
				v=stream.readInt();
				dic.put(k,v);
			}
		}
		{
			int len=stream.readLen();
			if(winningRewardRecords!=null)
			{
				winningRewardRecords.clear();
				winningRewardRecords.ensureCapacity(len);
			}
			else
				winningRewardRecords=new IntObjectMap<IntList>(len);
			IntObjectMap<IntList> dic=winningRewardRecords;
		
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				IntList v;
				k=stream.readInt();
				int len1=stream.readLen();
				v=new IntList();
				IntList list=v;
				for(int i1=len1 - 1;i1 >= 0;--i1)
				{
					int v1;
					v1=stream.readInt();
					list.add(v1);
				}
				dic.put(k,v);
			}
		}
	}
	
	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the object bracket. A field added to one write method
		// needs the same change here and in both readers.
		stream.writeLong(joinActivityTime);
		stream.writeInt(stageNum);
		stream.writeInt(stageId);
		stream.writeInt(curHp);
		stream.writeInt(winningTaskIndex);
		stream.writeInt(winningStreakNum);
		stream.writeInt(winningStreakTaskTime);
		if(gainedRewardStageNumSet!=null)
		{
			stream.writeLen(gainedRewardStageNumSet.size());
			if(!gainedRewardStageNumSet.isEmpty())
			{
				int ka=gainedRewardStageNumSet.getFreeValue();
				int[] values=gainedRewardStageNumSet.getKeys();
				for(int i=values.Length - 1;i >= 0;--i)
				{
					int k=values[i];
					if(k!=ka)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("gainedRewardStageNumSet");
		}
		if(stageStepInfoMap!=null)
		{
			stream.writeLen(stageStepInfoMap.size());
			if(!stageStepInfoMap.isEmpty())
			{
				int ka=stageStepInfoMap.getFreeValue();
				int[] keys=stageStepInfoMap.getKeys();
				int[] values=stageStepInfoMap.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						int v=values[i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("stageStepInfoMap");
		}
		if(winningRewardRecords!=null)
		{
			stream.writeLen(winningRewardRecords.size());
			if(!winningRewardRecords.isEmpty())
			{
				int ka=winningRewardRecords.getFreeValue();
				int[] keys=winningRewardRecords.getKeys();
				IntList[] values=winningRewardRecords.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						IntList v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int[] values1=v.getValues();
								int len1=v.length();
								for(int i1=0;i1<len1;++i1)
								{
									int v1=values1[i1];
									stream.writeInt(v1);
								}
							}
						}
						else
						{
							nullObjError("winningRewardRecordsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("winningRewardRecords");
		}
	}
	
	///<summary>
	///数据转换为影子数据
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// An argument that is not an AirBalloonData is ignored silently and this object is left
		// unchanged.
		if(!(data is AirBalloonData))
			return;
		
		AirBalloonData mData=(AirBalloonData)data;
		
		joinActivityTime=mData.joinActivityTime;
		stageNum=mData.stageNum;
		stageId=mData.stageId;
		curHp=mData.curHp;
		winningTaskIndex=mData.winningTaskIndex;
		winningStreakNum=mData.winningStreakNum;
		winningStreakTaskTime=mData.winningStreakTaskTime;
		// The three collections are assigned by reference, so this object and data share them. A
		// later read or toCopy on either one clears and refills the set and maps for both.
		gainedRewardStageNumSet=mData.gainedRewardStageNumSet;
		stageStepInfoMap=mData.stageStepInfoMap;
		winningRewardRecords=mData.winningRewardRecords;
	}
	
	///<summary>
	///数据转换为另一个数据
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AirBalloonData))
			return;
		
		AirBalloonData mData=(AirBalloonData)data;
		
		joinActivityTime=mData.joinActivityTime;
		stageNum=mData.stageNum;
		stageId=mData.stageId;
		curHp=mData.curHp;
		winningTaskIndex=mData.winningTaskIndex;
		winningStreakNum=mData.winningStreakNum;
		winningStreakTaskTime=mData.winningStreakTaskTime;
		// Unlike the shadow copy, each collection is rebuilt element by element. The target's
		// existing instance is cleared and reused when present, so references held elsewhere see
		// the copied contents.
		if(mData.gainedRewardStageNumSet!=null)
		{
			if(gainedRewardStageNumSet!=null)
			{
				gainedRewardStageNumSet.clear();
				gainedRewardStageNumSet.ensureCapacity(mData.gainedRewardStageNumSet.size());
			}
			else
				gainedRewardStageNumSet=new IntSet();
			IntSet dic=gainedRewardStageNumSet;
			if(!mData.gainedRewardStageNumSet.isEmpty())
			{
				int ka=mData.gainedRewardStageNumSet.getFreeValue();
				int[] keys=mData.gainedRewardStageNumSet.getKeys();
				for(int i=keys.Length - 1;i >= 0; --i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						int k1=k;
						dic.add(k1);
					}
				}
			}
		}
		else
		{
			// A null source collection sets the target to null as well and reports it, so the copy
			// mirrors nullness.
			gainedRewardStageNumSet=null;
			nullObjError("gainedRewardStageNumSet");
		}
		if(mData.stageStepInfoMap!=null)
		{
			if(stageStepInfoMap!=null)
			{
				stageStepInfoMap.clear();
				stageStepInfoMap.ensureCapacity(mData.stageStepInfoMap.size());
			}
			else
				stageStepInfoMap=new IntIntMap(mData.stageStepInfoMap.size());
			IntIntMap dic=stageStepInfoMap;
			if(!mData.stageStepInfoMap.isEmpty())
			{
				int ka=mData.stageStepInfoMap.getFreeValue();
				int[] keys=mData.stageStepInfoMap.getKeys();
				int[] values=mData.stageStepInfoMap.getValues();
				for(int i=keys.Length - 1;i >= 0; --i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						int v=values[i];
						int k1=k;
						int v1=v;
						dic.put(k1,v1);
					}
				}
			}
		}
		else
		{
			stageStepInfoMap=null;
			nullObjError("stageStepInfoMap");
		}
		if(mData.winningRewardRecords!=null)
		{
			if(winningRewardRecords!=null)
			{
				winningRewardRecords.clear();
				winningRewardRecords.ensureCapacity(mData.winningRewardRecords.size());
			}
			else
				winningRewardRecords=new IntObjectMap<IntList>(mData.winningRewardRecords.size());
			IntObjectMap<IntList> dic=winningRewardRecords;
			if(!mData.winningRewardRecords.isEmpty())
			{
				int ka=mData.winningRewardRecords.getFreeValue();
				int[] keys=mData.winningRewardRecords.getKeys();
				IntList[] values=mData.winningRewardRecords.getValues();
				for(int i=keys.Length - 1;i >= 0; --i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						IntList v=values[i];
						int k1=k;
						IntList v1;
						if(v!=null)
						{
							// Each list is copied into a new IntList, so later edits to the
							// source's lists do not reach this object.
							v1=new IntList();
							IntList list=v1;
							if(!v.isEmpty())
							{
								int[] values1=v.getValues();
								int len2=v.length();
								for(int i2=0;i2<len2;++i2)
								{
									int v2=values1[i2];
									list.add(v2);
								}
							}
						}
						else
						{
							// A null source list is stored as a null value under its key after
							// being reported.
							v1=null;
							nullObjError("winningRewardRecordsU");
						}
						dic.put(k1,v1);
					}
				}
			}
		}
		else
		{
			winningRewardRecords=null;
			nullObjError("winningRewardRecords");
		}
	}
	
	///<summary>
	///数据是否相同
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without the type check the copy methods use, so data must be an AirBalloonData.
		// The scalars are compared first so a mismatch returns before any collection is walked.
		AirBalloonData mData=(AirBalloonData)data;
		
		if(joinActivityTime!=mData.joinActivityTime)
			return false;
		
		if(stageNum!=mData.stageNum)
			return false;
		
		if(stageId!=mData.stageId)
			return false;
		
		if(curHp!=mData.curHp)
			return false;
		
		if(winningTaskIndex!=mData.winningTaskIndex)
			return false;
		
		if(winningStreakNum!=mData.winningStreakNum)
			return false;
		
		if(winningStreakTaskTime!=mData.winningStreakTaskTime)
			return false;
		
		if(mData.gainedRewardStageNumSet!=null)
		{
			if(gainedRewardStageNumSet==null)
				return false;
			// Equal sizes, plus every element of this set being in the other set, make the sets
			// equal. For example, {1,2} against {1,3} passes the size check with 2 but fails on
			// element 2.
			if(gainedRewardStageNumSet.size()!=mData.gainedRewardStageNumSet.size())
				return false;
			IntSet dic=mData.gainedRewardStageNumSet;
			if(!gainedRewardStageNumSet.isEmpty())
			{
				int ka=gainedRewardStageNumSet.getFreeValue();
				int[] keys=gainedRewardStageNumSet.getKeys();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
				int k=keys[i];
					if(k!=ka && !dic.contains(k))
					{
						return false;
					}
				}
			}
		}
		else if(gainedRewardStageNumSet!=null)
			return false;
		
		if(mData.stageStepInfoMap!=null)
		{
			if(stageStepInfoMap==null)
				return false;
			if(stageStepInfoMap.size()!=mData.stageStepInfoMap.size())
				return false;
			IntIntMap dic=mData.stageStepInfoMap;
			if(!stageStepInfoMap.isEmpty())
			{
				int ka=stageStepInfoMap.getFreeValue();
				int[] keys=stageStepInfoMap.getKeys();
				int[] values=stageStepInfoMap.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
				int k=keys[i];
					if(k!=ka)
					{
						int v=values[i];
						int v1=dic.get(k);
						// Checking contains as well as the value makes a key missing from the
						// other map fail, whatever get returns for it.
						if(v!=v1 || !dic.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(stageStepInfoMap!=null)
			return false;
		
		if(mData.winningRewardRecords!=null)
{
			if(winningRewardRecords==null)
				return false;
			if(winningRewardRecords.size()!=mData.winningRewardRecords.size())
				return false;
			IntObjectMap<IntList> dic=mData.winningRewardRecords;
			if(!winningRewardRecords.isEmpty())
			{
				int ka=winningRewardRecords.getFreeValue();
				int[] keys=winningRewardRecords.getKeys();
				IntList[] values=winningRewardRecords.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
				int k=keys[i];
					if(k!=ka)
					{
						IntList v=values[i];
						// Lists are compared position by position, so [1,2] and [2,1] count as
						// different. A null under the same key on both sides counts as equal.
						IntList v1=dic.get(k);
						if(v1!=null)
						{
							if(v==null)
								return false;
							if(v.size()!=v1.size())
								return false;
							IntList list=v;
							IntList list1=v1;
							for(int i1=list.size() - 1;i1 >= 0;--i1)
							{
								int v2=list.get(i1);
								int v3=list1.get(i1);
								if(v2!=v3)
								{
									return false;
								}
							}
						}
						else if(v!=null)
							return false;
					}
				}
			}
		}
		else if(winningRewardRecords!=null)
			return false;
		// Reached only when the scalars and all three collections matched.
		return true;
	}
	
	/// <summary>
	/// 写到数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each scalar is written as an indented name:value line; for example, stageNum 3 gives
		// stageNum:3.
		writer.writeTabs();
		writer.sb.Append("joinActivityTime");
		writer.sb.Append(':');
		writer.sb.Append(joinActivityTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("stageNum");
		writer.sb.Append(':');
		writer.sb.Append(stageNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("stageId");
		writer.sb.Append(':');
		writer.sb.Append(stageId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("curHp");
		writer.sb.Append(':');
		writer.sb.Append(curHp);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("winningTaskIndex");
		writer.sb.Append(':');
		writer.sb.Append(winningTaskIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("winningStreakNum");
		writer.sb.Append(':');
		writer.sb.Append(winningStreakNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("winningStreakTaskTime");
		writer.sb.Append(':');
		writer.sb.Append(winningStreakTaskTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gainedRewardStageNumSet");
		writer.sb.Append(':');
		// Each collection prints a type tag and its size in parentheses, then one indented entry
		// per occupied slot inside braces. A null collection prints =null right after the tag
		// instead.
		writer.sb.Append("Set<int>");
		if(gainedRewardStageNumSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainedRewardStageNumSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainedRewardStageNumSet.isEmpty())
			{
				int ka=gainedRewardStageNumSet.getFreeValue();
				int[] values=gainedRewardStageNumSet.getKeys();
				for(int i=values.Length - 1;i >= 0;--i)
				{
					int k=values[i];
					if(k!=ka)
					{
						writer.writeTabs();
						writer.sb.Append(k);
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
		writer.writeTabs();
		writer.sb.Append("stageStepInfoMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(stageStepInfoMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(stageStepInfoMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!stageStepInfoMap.isEmpty())
			{
				int ka=stageStepInfoMap.getFreeValue();
				int[] keys=stageStepInfoMap.getKeys();
				int[] values=stageStepInfoMap.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						int v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append(v);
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
		writer.writeTabs();
		writer.sb.Append("winningRewardRecords");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntList>");
		if(winningRewardRecords!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(winningRewardRecords.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!winningRewardRecords.isEmpty())
			{
				int ka=winningRewardRecords.getFreeValue();
				int[] keys=winningRewardRecords.getKeys();
				IntList[] values=winningRewardRecords.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=ka)
					{
						IntList v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append("List<int>");
						if(v!=null)
						{
							IntList list=v;
							int len=list.size();
							writer.sb.Append('(');
							writer.sb.Append(len);
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							for(int i1=0;i1<len;++i1)
							{
								int v1=list.get(i1);
								writer.writeTabs();
								// List entries print as index:value, so [5,7] gives 0:5 and 1:7.
								writer.sb.Append(i1);
								writer.sb.Append(':');
								writer.sb.Append(v1);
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
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		// Only the collections are created. Scalars keep their current values, so after toRelease
		// they stay 0 rather than the -1 and 1 set by the field initializers.
		gainedRewardStageNumSet=new IntSet();
		stageStepInfoMap=new IntIntMap();
		winningRewardRecords=new IntObjectMap<IntList>();
	}
	
	///<summary>
	///回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Every field goes to zero or null, including winningTaskIndex and winningStreakTaskTime.
		// The collections are dropped rather than cleared, so a released object needs initDefault
		// or a read before a write method, which would otherwise reach nullObjError.
		joinActivityTime=0L;
		stageNum=0;
		stageId=0;
		curHp=0;
		winningTaskIndex=0;
		winningStreakNum=0;
		winningStreakTaskTime=0;
		gainedRewardStageNumSet=null;
		stageStepInfoMap=null;
		winningRewardRecords=null;
	}
}
