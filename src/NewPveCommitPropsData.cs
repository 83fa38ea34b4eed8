/*
 * Holds the activity's scalar progress counters and timestamps, three int sets and a member list,
 * and moves them through the ShineEngine data pipeline. The full and simple byte paths both read
 * and write the fields in one fixed order, so each reader must mirror its writer field by field.
 * initDefault creates the four containers, which the write methods require to be non-null.
 * toRelease returns every field to zero or null for reuse from a DataPool. toShadowCopy shares
 * container references, while toCopy rebuilds them, and toDataEquals and toWriteDataString walk
 * the same fields.
 */
using ShineEngine;

/// <summary>
/// 新PVE活动帮对方提交道具(data)
/// </summary>
public class NewPveCommitPropsData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6348;

	/// <summary>
	/// 活动参加时间
	/// </summary>
	public long joinActivityTime;
	/// <summary>
	/// 成绩
	/// </summary>
	public int curScore;
	/// <summary>
	/// 当前提交道具
	/// </summary>
	public int curCommitedPropsNum;
	/// <summary>
	/// 当前的轮次
	/// </summary>
	public int curTurn;
	/// <summary>
	/// 当前难度
	/// </summary>
	public int curHardId;
	/// <summary>
	/// 当前NPC
	/// </summary>
	public int curNpcId;
	/// <summary>
	/// 当前好感度
	/// </summary>
	public int curLikabilityNum;
	/// <summary>
	/// 全部解锁，最大值达成的时间
	/// </summary>
	public long achieveMaxScoreTime;
	/// <summary>
	/// 最后一个NPC任务完成时间
	/// </summary>
	public long lastNpcTaskFinishTime;
	/// <summary>
	/// 随机过的npc任务
	/// </summary>
	public IntSet randomedNpcIdSet;
	/// <summary>
	/// 获得排名奖励的轮次
	/// </summary>
	public IntSet gainRankRewardTurnSet;
	/// <summary>
	/// Set of int keys that is read and written right after gainRankRewardTurnSet. Like the other
	/// sets, it must be non-null when written, or nullObjError is called.
	/// </summary>
	public IntSet gainLikabilityRewardIndexSet;
	/// <summary>
	/// 排行榜数据
	/// </summary>
	public SList<EmigratedCompetitionMemberData> memberList;

	/// <summary>
	/// Only sets the type ID. The four containers stay null until initDefault or a read creates
	/// them.
	/// </summary>
	public NewPveCommitPropsData()
	{
		this._dataID=NewPveCommitPropsData.dataID;
	}

	/// <summary>
	/// Returns the class name as a fixed literal, so the text does not follow a rename of the
	/// class.
	/// </summary>
	public override string getDataClassName()
	{
		return "NewPveCommitPropsData";
	}

	/// <summary>
	/// Reads the fields in exactly the order toWriteBytesFull writes them: scalars first, then the
	/// three sets and the list, each as a length followed by that many entries. startReadObj and
	/// endReadObj bracket the object, and pos is passed back to close it.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int pos=stream.startReadObj();

		// joinActivityTime is a long, followed by six ints and then two longs. Changing any
		// field's type changes its byte width and shifts every field read after it.
		this.joinActivityTime=stream.readLong();
		this.curScore=stream.readInt();
		this.curCommitedPropsNum=stream.readInt();
		this.curTurn=stream.readInt();
		this.curHardId=stream.readInt();
		this.curNpcId=stream.readInt();
		this.curLikabilityNum=stream.readInt();
		this.achieveMaxScoreTime=stream.readLong();
		this.lastNpcTaskFinishTime=stream.readLong();
		// An existing set is cleared and pre-sized rather than replaced, so a reused instance
		// keeps its allocation. A null set is created fresh.
		int randomedNpcIdSetLen=stream.readLen();
		if(this.randomedNpcIdSet!=null)
		{
			(this.randomedNpcIdSet).clear();(this.randomedNpcIdSet).ensureCapacity(randomedNpcIdSetLen);
		}
		else this.randomedNpcIdSet=new IntSet();
		IntSet randomedNpcIdSet=this.randomedNpcIdSet;
		// Decrement-then-test runs the body exactly len times. For len 3, the body sees 2, 1 and 0
		// and then stops at -1. A length of 0 reads no ints.
		for(;(--randomedNpcIdSetLen)>=0;)
		{
			int k=stream.readInt();
			randomedNpcIdSet.add(k);
		}
		int gainRankRewardTurnSetLen=stream.readLen();
		if(this.gainRankRewardTurnSet!=null)
		{
			(this.gainRankRewardTurnSet).clear();(this.gainRankRewardTurnSet).ensureCapacity(gainRankRewardTurnSetLen);
		}
		else this.gainRankRewardTurnSet=new IntSet();
		IntSet gainRankRewardTurnSet=this.gainRankRewardTurnSet;
		for(;(--gainRankRewardTurnSetLen)>=0;)
		{
			int k=stream.readInt();
			gainRankRewardTurnSet.add(k);
		}
		int gainLikabilityRewardIndexSetLen=stream.readLen();
		if(this.gainLikabilityRewardIndexSet!=null)
		{
			(this.gainLikabilityRewardIndexSet).clear();(this.gainLikabilityRewardIndexSet).ensureCapacity(gainLikabilityRewardIndexSetLen);
		}
		else this.gainLikabilityRewardIndexSet=new IntSet();
		IntSet gainLikabilityRewardIndexSet=this.gainLikabilityRewardIndexSet;
		for(;(--gainLikabilityRewardIndexSetLen)>=0;)
		{
			int k=stream.readInt();
			gainLikabilityRewardIndexSet.add(k);
		}
		// Member list length. Each entry follows as a full nested data object.
		int memberListLen=stream.readLen();
		if(this.memberList!=null)
		{
			(this.memberList).clear();(this.memberList).ensureCapacity(memberListLen);
		}
		else this.memberList=new SList<EmigratedCompetitionMemberData>();
		SList<EmigratedCompetitionMemberData> memberList=this.memberList;
		for(;(--memberListLen)>=0;)
		{
			EmigratedCompetitionMemberData v;
			// The nested member is read in full form, and the object returned may be a BaseData
			// type other than the list's element type.
			BaseData rv=stream.readDataFullNotNull();
			if(rv!=null)
			{
				// A matching or derived instance is used as it is. Otherwise a fresh
				// EmigratedCompetitionMemberData is built: throwTypeReadError is called unless
				// rv's runtime type is a base of the element type, and shadowCopy then copies rv's
				// fields into the new instance.
				if(rv is EmigratedCompetitionMemberData) v=(EmigratedCompetitionMemberData)rv;
				else { v=new EmigratedCompetitionMemberData(); if(!rv.GetType().IsAssignableFrom(typeof(EmigratedCompetitionMemberData))) stream.throwTypeReadError(typeof(EmigratedCompetitionMemberData),rv.GetType()); v.shadowCopy(rv); }
			}
			else
			{
				// A null result is still added, so the list count matches the length that was
				// read.
				v=null;
			}
			memberList.add(v);
		}

		// Closes the object with the position returned by startReadObj. The two calls must stay
		// paired.
		stream.endReadObj(pos);
	}

	/// <summary>
	/// Writes the layout that toReadBytesFull expects. Any reordering here must also be made there
	/// and in the simple pair.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeLong(this.joinActivityTime);
		stream.writeInt(this.curScore);
		stream.writeInt(this.curCommitedPropsNum);
		stream.writeInt(this.curTurn);
		stream.writeInt(this.curHardId);
		stream.writeInt(this.curNpcId);
		stream.writeInt(this.curLikabilityNum);
		stream.writeLong(this.achieveMaxScoreTime);
		stream.writeLong(this.lastNpcTaskFinishTime);
		// The key array can hold the set's free value in unused places, so those entries are
		// skipped and exactly size() ints are written after the length. For example, the set {4,
		// 9} writes 2 and then 4 and 9 in reverse array order; order does not matter because the
		// reader adds them back into a set. An empty set writes only 0, and a null set calls
		// nullObjError instead of writing a length.
		if(this.randomedNpcIdSet!=null)
		if(!(this.randomedNpcIdSet).isEmpty()) { int emptyV=this.randomedNpcIdSet.getFreeValue();int[] values=(this.randomedNpcIdSet).getKeys(); stream.writeLen((this.randomedNpcIdSet).size());for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) {
		stream.writeInt(v);
		} }} else stream.writeLen(0);
		else this.nullObjError("randomedNpcIdSet");
		if(this.gainRankRewardTurnSet!=null)
		if(!(this.gainRankRewardTurnSet).isEmpty()) { int emptyV=this.gainRankRewardTurnSet.getFreeValue();int[] values=(this.gainRankRewardTurnSet).getKeys(); stream.writeLen((this.gainRankRewardTurnSet).size());for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) {
		stream.writeInt(v);
		} }} else stream.writeLen(0);
		else this.nullObjError("gainRankRewardTurnSet");
		if(this.gainLikabilityRewardIndexSet!=null)
		if(!(this.gainLikabilityRewardIndexSet).isEmpty()) { int emptyV=this.gainLikabilityRewardIndexSet.getFreeValue();int[] values=(this.gainLikabilityRewardIndexSet).getKeys(); stream.writeLen((this.gainLikabilityRewardIndexSet).size());for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) {
		stream.writeInt(v);
		} }} else stream.writeLen(0);
		else this.nullObjError("gainLikabilityRewardIndexSet");
		// The length is written first, then the elements in index order in full form. A null
		// element goes to nullObjError instead of being written.
		if(this.memberList!=null)
		{
			stream.writeLen((this.memberList).size());
			if(!(this.memberList).isEmpty())
			{
				EmigratedCompetitionMemberData[] values=(this.memberList).getValues();
				// getValues gives the backing array, and the loop stops at length() rather than at
				// the array's own Length.
				for(int i=0,len=(this.memberList).length();i<len;++i)
				{
					EmigratedCompetitionMemberData v=values[i];
					if(v!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						this.nullObjError("memberListV");
					}
				}
			}
		}
		else this.nullObjError("memberList");

		// Closes the object opened by startWriteObj, using its returned position.
		stream.endWriteObj(pos);
	}

	/// <summary>
	/// Uses the same field order as the full read, but without the startReadObj/endReadObj bracket,
	/// and reads members in simple form.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.joinActivityTime=stream.readLong();
		this.curScore=stream.readInt();
		this.curCommitedPropsNum=stream.readInt();
		this.curTurn=stream.readInt();
		this.curHardId=stream.readInt();
		this.curNpcId=stream.readInt();
		this.curLikabilityNum=stream.readInt();
		this.achieveMaxScoreTime=stream.readLong();
		this.lastNpcTaskFinishTime=stream.readLong();
		int randomedNpcIdSetLen=stream.readLen();
		if(this.randomedNpcIdSet!=null)
		{
			(this.randomedNpcIdSet).clear();(this.randomedNpcIdSet).ensureCapacity(randomedNpcIdSetLen);
		}
		else this.randomedNpcIdSet=new IntSet();
		IntSet randomedNpcIdSet=this.randomedNpcIdSet;
		for(;(--randomedNpcIdSetLen)>=0;)
		{
			int k=stream.readInt();
			randomedNpcIdSet.add(k);
		}
		int gainRankRewardTurnSetLen=stream.readLen();
		if(this.gainRankRewardTurnSet!=null)
		{
			(this.gainRankRewardTurnSet).clear();(this.gainRankRewardTurnSet).ensureCapacity(gainRankRewardTurnSetLen);
		}
		else this.gainRankRewardTurnSet=new IntSet();
		IntSet gainRankRewardTurnSet=this.gainRankRewardTurnSet;
		for(;(--gainRankRewardTurnSetLen)>=0;)
		{
			int k=stream.readInt();
			gainRankRewardTurnSet.add(k);
		}
		int gainLikabilityRewardIndexSetLen=stream.readLen();
		if(this.gainLikabilityRewardIndexSet!=null)
		{
			(this.gainLikabilityRewardIndexSet).clear();(this.gainLikabilityRewardIndexSet).ensureCapacity(gainLikabilityRewardIndexSetLen);
		}
		else this.gainLikabilityRewardIndexSet=new IntSet();
		IntSet gainLikabilityRewardIndexSet=this.gainLikabilityRewardIndexSet;
		for(;(--gainLikabilityRewardIndexSetLen)>=0;)
		{
			int k=stream.readInt();
			gainLikabilityRewardIndexSet.add(k);
		}
		int memberListLen=stream.readLen();
		if(this.memberList!=null)
		{
			(this.memberList).clear();(this.memberList).ensureCapacity(memberListLen);
		}
		else this.memberList=new SList<EmigratedCompetitionMemberData>();
		SList<EmigratedCompetitionMemberData> memberList=this.memberList;
		for(;(--memberListLen)>=0;)
		{
			// A direct cast is used here, so a member of another type throws InvalidCastException
			// rather than being converted.
			EmigratedCompetitionMemberData v=(EmigratedCompetitionMemberData)stream.readDataSimpleNotNull();
			memberList.add(v);
		}
	}

	/// <summary>
	/// Mirrors toReadBytesSimple field for field. Members are written with writeDataSimpleNotNull,
	/// and null containers or elements go to nullObjError.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(this.joinActivityTime);
		stream.writeInt(this.curScore);
		stream.writeInt(this.curCommitedPropsNum);
		stream.writeInt(this.curTurn);
		stream.writeInt(this.curHardId);
		stream.writeInt(this.curNpcId);
		stream.writeInt(this.curLikabilityNum);
		stream.writeLong(this.achieveMaxScoreTime);
		stream.writeLong(this.lastNpcTaskFinishTime);
		if(this.randomedNpcIdSet!=null)
		if(!(this.randomedNpcIdSet).isEmpty()) { int emptyV=this.randomedNpcIdSet.getFreeValue();int[] values=(this.randomedNpcIdSet).getKeys(); stream.writeLen((this.randomedNpcIdSet).size());for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) {
		stream.writeInt(v);
		} }} else stream.writeLen(0);
		else this.nullObjError("randomedNpcIdSet");
		if(this.gainRankRewardTurnSet!=null)
		if(!(this.gainRankRewardTurnSet).isEmpty()) { int emptyV=this.gainRankRewardTurnSet.getFreeValue();int[] values=(this.gainRankRewardTurnSet).getKeys(); stream.writeLen((this.gainRankRewardTurnSet).size());for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) {
		stream.writeInt(v);
		} }} else stream.writeLen(0);
		else this.nullObjError("gainRankRewardTurnSet");
		if(this.gainLikabilityRewardIndexSet!=null)
		if(!(this.gainLikabilityRewardIndexSet).isEmpty()) { int emptyV=this.gainLikabilityRewardIndexSet.getFreeValue();int[] values=(this.gainLikabilityRewardIndexSet).getKeys(); stream.writeLen((this.gainLikabilityRewardIndexSet).size());for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) {
		stream.writeInt(v);
		} }} else stream.writeLen(0);
		else this.nullObjError("gainLikabilityRewardIndexSet");
		if(this.memberList!=null)
		{
			stream.writeLen((this.memberList).size());
			if(!(this.memberList).isEmpty())
			{
				EmigratedCompetitionMemberData[] values=(this.memberList).getValues();
				for(int i=0,len=(this.memberList).length();i<len;++i)
				{
					EmigratedCompetitionMemberData v=values[i];
					if(v!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						this.nullObjError("memberListV");
					}
				}
			}
		}
		else this.nullObjError("memberList");
	}

	/// <summary>
	/// Copies the scalars and assigns the source's container references, so both objects share the
	/// same sets and list afterwards, and a change through one shows up in the other. A source of
	/// another type leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NewPveCommitPropsData)) return;
		NewPveCommitPropsData mData=(NewPveCommitPropsData)data;

		this.joinActivityTime=mData.joinActivityTime;
		this.curScore=mData.curScore;
		this.curCommitedPropsNum=mData.curCommitedPropsNum;
		this.curTurn=mData.curTurn;
		this.curHardId=mData.curHardId;
		this.curNpcId=mData.curNpcId;
		this.curLikabilityNum=mData.curLikabilityNum;
		this.achieveMaxScoreTime=mData.achieveMaxScoreTime;
		this.lastNpcTaskFinishTime=mData.lastNpcTaskFinishTime;
		this.randomedNpcIdSet=mData.randomedNpcIdSet;
		this.gainRankRewardTurnSet=mData.gainRankRewardTurnSet;
		this.gainLikabilityRewardIndexSet=mData.gainLikabilityRewardIndexSet;
		this.memberList=mData.memberList;
	}

	/// <summary>
	/// Deep copy. Scalars are copied, each of this object's containers is cleared or created and
	/// then refilled from the source, and list members are cloned, so later changes to the source
	/// do not reach this object. A source of another type is ignored.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NewPveCommitPropsData)) return;
		NewPveCommitPropsData mData=(NewPveCommitPropsData)data;

		this.joinActivityTime=mData.joinActivityTime;
		this.curScore=mData.curScore;
		this.curCommitedPropsNum=mData.curCommitedPropsNum;
		this.curTurn=mData.curTurn;
		this.curHardId=mData.curHardId;
		this.curNpcId=mData.curNpcId;
		this.curLikabilityNum=mData.curLikabilityNum;
		this.achieveMaxScoreTime=mData.achieveMaxScoreTime;
		this.lastNpcTaskFinishTime=mData.lastNpcTaskFinishTime;
		if(mData.randomedNpcIdSet!=null)
		{
			// Reusing this object's set keeps its storage, and ensureCapacity sizes it to the
			// source's count before the adds.
			if(this.randomedNpcIdSet!=null)
			{
				(this.randomedNpcIdSet).clear();(this.randomedNpcIdSet).ensureCapacity((mData.randomedNpcIdSet).size());
			}
			else this.randomedNpcIdSet=new IntSet();
			IntSet tSet=this.randomedNpcIdSet;
			if(!(mData.randomedNpcIdSet).isEmpty())
			{
				int emptyV=mData.randomedNpcIdSet.getFreeValue();int[] values=(mData.randomedNpcIdSet).getKeys();
				for(int i=values.Length-1;i >= 0;--i)
				{
					int v=values[i];
					if(v!=emptyV)
					{
						int tk=v;
						tSet.add(tk);
					}
				}
			}
		}
		else
		{
			// A null source set makes this set null as well and is reported through nullObjError.
			this.randomedNpcIdSet=null;this.nullObjError("randomedNpcIdSet");
		}
		if(mData.gainRankRewardTurnSet!=null)
		{
			if(this.gainRankRewardTurnSet!=null)
			{
				(this.gainRankRewardTurnSet).clear();(this.gainRankRewardTurnSet).ensureCapacity((mData.gainRankRewardTurnSet).size());
			}
			else this.gainRankRewardTurnSet=new IntSet();
			IntSet tSet=this.gainRankRewardTurnSet;
			if(!(mData.gainRankRewardTurnSet).isEmpty())
			{
				int emptyV=mData.gainRankRewardTurnSet.getFreeValue();int[] values=(mData.gainRankRewardTurnSet).getKeys();
				for(int i=values.Length-1;i >= 0;--i)
				{
					int v=values[i];
					if(v!=emptyV)
					{
						int tk=v;
						tSet.add(tk);
					}
				}
			}
		}
		else
		{
			this.gainRankRewardTurnSet=null;this.nullObjError("gainRankRewardTurnSet");
		}
		if(mData.gainLikabilityRewardIndexSet!=null)
		{
			if(this.gainLikabilityRewardIndexSet!=null)
			{
				(this.gainLikabilityRewardIndexSet).clear();(this.gainLikabilityRewardIndexSet).ensureCapacity((mData.gainLikabilityRewardIndexSet).size());
			}
			else this.gainLikabilityRewardIndexSet=new IntSet();
			IntSet tSet=this.gainLikabilityRewardIndexSet;
			if(!(mData.gainLikabilityRewardIndexSet).isEmpty())
			{
				int emptyV=mData.gainLikabilityRewardIndexSet.getFreeValue();int[] values=(mData.gainLikabilityRewardIndexSet).getKeys();
				for(int i=values.Length-1;i >= 0;--i)
				{
					int v=values[i];
					if(v!=emptyV)
					{
						int tk=v;
						tSet.add(tk);
					}
				}
			}
		}
		else
		{
			this.gainLikabilityRewardIndexSet=null;this.nullObjError("gainLikabilityRewardIndexSet");
		}
		if(mData.memberList!=null)
		{
			if(this.memberList!=null)
			{
				(this.memberList).clear();(this.memberList).ensureCapacity((mData.memberList).size());
			}
			else this.memberList=new SList<EmigratedCompetitionMemberData>();
			SList<EmigratedCompetitionMemberData> tList=this.memberList;
			if(!(mData.memberList).isEmpty())
			{
				EmigratedCompetitionMemberData[] values=(mData.memberList).getValues();
				for(int i=0,len=(mData.memberList).length();i<len;++i)
				{
					EmigratedCompetitionMemberData v=values[i];
					EmigratedCompetitionMemberData v2;
					if(v!=null)
					{
						// Each member is cloned, so the two lists hold distinct member objects.
						v2=(EmigratedCompetitionMemberData)v.clone();
					}
					else
					{
						// A null member is reported, but it is still added as null so indexes stay
						// aligned with the source.
						v2=null;this.nullObjError("memberListU");
					}
					tList.add(v2);
				}
			}
		}
		else
		{
			this.memberList=null;this.nullObjError("memberList");
		}
	}

	/// <summary>
	/// The argument is cast without a type check, so callers must pass a NewPveCommitPropsData; any
	/// other type throws InvalidCastException. Scalars are compared first, and the first difference
	/// returns false.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		NewPveCommitPropsData mData=(NewPveCommitPropsData)data;

		if(this.joinActivityTime!=mData.joinActivityTime) return false;
		if(this.curScore!=mData.curScore) return false;
		if(this.curCommitedPropsNum!=mData.curCommitedPropsNum) return false;
		if(this.curTurn!=mData.curTurn) return false;
		if(this.curHardId!=mData.curHardId) return false;
		if(this.curNpcId!=mData.curNpcId) return false;
		if(this.curLikabilityNum!=mData.curLikabilityNum) return false;
		if(this.achieveMaxScoreTime!=mData.achieveMaxScoreTime) return false;
		if(this.lastNpcTaskFinishTime!=mData.lastNpcTaskFinishTime) return false;
		if(mData.randomedNpcIdSet!=null)
		{
			if(this.randomedNpcIdSet==null) return false;
			// Two sets count as equal when both are null, or when both have the same size and
			// every key of this set is in the other. With equal sizes and no duplicate keys, this
			// also covers the reverse direction. For example, {1,2} equals {2,1}, while {1,2}
			// against {1,3} fails on 2.
			if((this.randomedNpcIdSet).size()!=(mData.randomedNpcIdSet).size()) return false;
			IntSet tSet=mData.randomedNpcIdSet;
			if(!(this.randomedNpcIdSet).isEmpty())
			{
				int emptyV=this.randomedNpcIdSet.getFreeValue();int[] values=(this.randomedNpcIdSet).getKeys();
				for(int i=values.Length-1;i >= 0;--i)
				{
					int v=values[i];
					if(v!=emptyV)
					{
						if(!tSet.contains(v)) return false;
					}
				}
			}
		}
		else if(this.randomedNpcIdSet!=null) return false;
		if(mData.gainRankRewardTurnSet!=null)
		{
			if(this.gainRankRewardTurnSet==null) return false;
			if((this.gainRankRewardTurnSet).size()!=(mData.gainRankRewardTurnSet).size()) return false;
			IntSet tSet=mData.gainRankRewardTurnSet;
			if(!(this.gainRankRewardTurnSet).isEmpty())
			{
				int emptyV=this.gainRankRewardTurnSet.getFreeValue();int[] values=(this.gainRankRewardTurnSet).getKeys();
				for(int i=values.Length-1;i >= 0;--i)
				{
					int v=values[i];
					if(v!=emptyV)
					{
						if(!tSet.contains(v)) return false;
					}
				}
			}
		}
		else if(this.gainRankRewardTurnSet!=null) return false;
		if(mData.gainLikabilityRewardIndexSet!=null)
		{
			if(this.gainLikabilityRewardIndexSet==null) return false;
			if((this.gainLikabilityRewardIndexSet).size()!=(mData.gainLikabilityRewardIndexSet).size()) return false;
			IntSet tSet=mData.gainLikabilityRewardIndexSet;
			if(!(this.gainLikabilityRewardIndexSet).isEmpty())
			{
				int emptyV=this.gainLikabilityRewardIndexSet.getFreeValue();int[] values=(this.gainLikabilityRewardIndexSet).getKeys();
				for(int i=values.Length-1;i >= 0;--i)
				{
					int v=values[i];
					if(v!=emptyV)
					{
						if(!tSet.contains(v)) return false;
					}
				}
			}
		}
		else if(this.gainLikabilityRewardIndexSet!=null) return false;
		if(mData.memberList!=null)
		{
			if(this.memberList==null) return false;
			if((this.memberList).size()!=(mData.memberList).size()) return false;
			SList<EmigratedCompetitionMemberData> list=this.memberList;
			SList<EmigratedCompetitionMemberData> tList=mData.memberList;
			// Lists are compared position by position from the end. Sizes are checked first so
			// get(i) stays in range on both lists. Two nulls at the same index count as equal,
			// while one null against a member does not.
			for(int i=(list.size())-1;i>=0;--i)
			{
				EmigratedCompetitionMemberData v=list.get(i);
				EmigratedCompetitionMemberData tv=tList.get(i);
		
				if(tv!=null)
				{
					if(v==null) return false;
					if(!v.dataEquals(tv)) return false;
				}
				else if(v!=null)
				{
					return false;
				}
			}
		}
		else if(this.memberList!=null) return false;

		return true;
	}

	/// <summary>
	/// Writes one name:value line per scalar. Each set follows as Set&lt;int&gt;(size) with its
	/// keys inside braces, and the list as List&lt;...&gt;(size) with indexed entries. A null
	/// container prints =null in place of the size and braces.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs(); writer.sb.Append("joinActivityTime");writer.sb.Append(':');writer.sb.Append(this.joinActivityTime);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("curScore");writer.sb.Append(':');writer.sb.Append(this.curScore);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("curCommitedPropsNum");writer.sb.Append(':');writer.sb.Append(this.curCommitedPropsNum);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("curTurn");writer.sb.Append(':');writer.sb.Append(this.curTurn);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("curHardId");writer.sb.Append(':');writer.sb.Append(this.curHardId);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("curNpcId");writer.sb.Append(':');writer.sb.Append(this.curNpcId);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("curLikabilityNum");writer.sb.Append(':');writer.sb.Append(this.curLikabilityNum);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("achieveMaxScoreTime");writer.sb.Append(':');writer.sb.Append(this.achieveMaxScoreTime);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("lastNpcTaskFinishTime");writer.sb.Append(':');writer.sb.Append(this.lastNpcTaskFinishTime);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("randomedNpcIdSet"); writer.sb.Append(':');writer.sb.Append("Set<int>");
		if(this.randomedNpcIdSet!=null)
		{
			writer.sb.Append('(');writer.sb.Append((this.randomedNpcIdSet).size());writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			// Only real keys are printed; entries equal to the free value are skipped, as in the
			// byte writers.
			if(!(this.randomedNpcIdSet).isEmpty()) { int emptyV=this.randomedNpcIdSet.getFreeValue();int[] values=(this.randomedNpcIdSet).getKeys(); for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) { writer.writeTabs();writer.sb.Append(v);writer.writeEnter(); }} }
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("gainRankRewardTurnSet"); writer.sb.Append(':');writer.sb.Append("Set<int>");
		if(this.gainRankRewardTurnSet!=null)
		{
			writer.sb.Append('(');writer.sb.Append((this.gainRankRewardTurnSet).size());writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			if(!(this.gainRankRewardTurnSet).isEmpty()) { int emptyV=this.gainRankRewardTurnSet.getFreeValue();int[] values=(this.gainRankRewardTurnSet).getKeys(); for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) { writer.writeTabs();writer.sb.Append(v);writer.writeEnter(); }} }
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("gainLikabilityRewardIndexSet"); writer.sb.Append(':');writer.sb.Append("Set<int>");
		if(this.gainLikabilityRewardIndexSet!=null)
		{
			writer.sb.Append('(');writer.sb.Append((this.gainLikabilityRewardIndexSet).size());writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			if(!(this.gainLikabilityRewardIndexSet).isEmpty()) { int emptyV=this.gainLikabilityRewardIndexSet.getFreeValue();int[] values=(this.gainLikabilityRewardIndexSet).getKeys(); for(int i=values.Length-1;i >= 0;--i) { int v=values[i];if(v!=emptyV) { writer.writeTabs();writer.sb.Append(v);writer.writeEnter(); }} }
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("memberList"); writer.sb.Append(':');writer.sb.Append("List<EmigratedCompetitionMemberData>");
		if(this.memberList!=null)
		{
			SList<EmigratedCompetitionMemberData> list=this.memberList;int len=list.size();
			writer.sb.Append('(');writer.sb.Append(len);writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;i++)
			{
				EmigratedCompetitionMemberData v=list.get(i);
				writer.writeTabs(); writer.sb.Append(i);writer.sb.Append(':');
				if(v!=null)
				{
					// A non-null member appends its own text through writeDataString after its
					// index.
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("EmigratedCompetitionMemberData=null");
				}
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

	/// <summary>
	/// Creates the four empty containers. The write methods call nullObjError on a null container,
	/// so a new instance needs this call, or a read, before it is written.
	/// </summary>
	public override void initDefault()
	{
		this.randomedNpcIdSet=new IntSet();
		this.gainRankRewardTurnSet=new IntSet();
		this.gainLikabilityRewardIndexSet=new IntSet();
		this.memberList=new SList<EmigratedCompetitionMemberData>();
	}

	/// <summary>
	/// Resets every scalar to zero and sets every container to null. After this, initDefault or a
	/// read must recreate the containers before the next write.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.joinActivityTime=0L;
		this.curScore=0;
		this.curCommitedPropsNum=0;
		this.curTurn=0;
		this.curHardId=0;
		this.curNpcId=0;
		this.curLikabilityNum=0;
		this.achieveMaxScoreTime=0L;
		this.lastNpcTaskFinishTime=0L;
		this.randomedNpcIdSet=null;
		this.gainRankRewardTurnSet=null;
		this.gainLikabilityRewardIndexSet=null;
		this.memberList=null;
	}
}
