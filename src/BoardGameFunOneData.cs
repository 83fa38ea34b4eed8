/*
 * Holds one player's board-game state (position, hand-card count and deadline, level entry count,
 * lucky-spin flag and the set of level rewards already taken) and implements the BaseData hooks
 * that serialize, copy, compare, print and reset it. All four stream methods share one field
 * order, with the reward set last as a length followed by that many ints, so every reader and
 * writer of this data must change together. The full reads and writes wrap the fields in
 * startReadObj/startWriteObj offsets; the simple ones do not. initDefault gives a fresh object an
 * empty set, while toRelease leaves it null.
 */
using ShineEngine;

/// <summary>
/// 功能一数据(player)
/// </summary>
public class BoardGameFunOneData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6355;
	
	/// <summary>
	/// 当前所在格子
	/// </summary>
	public int curIndex;
	/// <summary>
	/// 手牌数量
	/// </summary>
	public int handCardNum;
	/// <summary>
	/// 手牌接取结束时间
	/// </summary>
	public long receiveHandCardEndTime;
	/// <summary>
	/// 今日幸运转盘已转过
	/// </summary>
	public bool alreadyLuckSpin;
	/// <summary>
	/// 已领取的奖励关卡
	/// </summary>
	public IntSet receiveLevelRewardSet;
	/// <summary>
	/// 当前关卡剩余进入次数
	/// </summary>
	public int curLevelEnterTimes;
	
	public BoardGameFunOneData()
	{
		// Records this type's ID, 6355, in the inherited _dataID field on every construction.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "BoardGameFunOneData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is handed back to endReadObj after the last field, and the
		// full write pairs startWriteObj with endWriteObj the same way, so a full read only
		// matches a full write.
		int _off1_=stream.startReadObj();
		
		curIndex=stream.readInt();
		
		handCardNum=stream.readInt();
		
		receiveHandCardEndTime=stream.readLong();
		
		// Read order must match toWriteBytesFull exactly: curLevelEnterTimes comes before
		// alreadyLuckSpin, although the fields are declared the other way round.
		curLevelEnterTimes=stream.readInt();
		
		alreadyLuckSpin=stream.readBoolean();
		
		int len;
		
		len=stream.readLen();
		
		// An existing set is cleared, resized to the incoming length and reused; a null set, as
		// left by toRelease, is replaced by a new one, so after a read the field is never null.
		if(receiveLevelRewardSet!=null)
		{
			receiveLevelRewardSet.clear();receiveLevelRewardSet.ensureCapacity(len);
		}
		else
		{
			receiveLevelRewardSet=new IntSet();
		}
		
		IntSet receiveLevelRewardSet_tempSet=receiveLevelRewardSet;
		
		// Reads exactly len ints and adds each to the set; a len of 0 leaves the set empty.
		for(int receiveLevelRewardSet_i=len-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
		{
			int receiveLevelRewardSet_k;
			
			receiveLevelRewardSet_k=stream.readInt();
			
			receiveLevelRewardSet_tempSet.add(receiveLevelRewardSet_k);
		}
		
		stream.endReadObj(_off1_);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		
		stream.writeInt(curIndex);
		
		stream.writeInt(handCardNum);
		
		stream.writeLong(receiveHandCardEndTime);
		
		stream.writeInt(curLevelEnterTimes);
		
		stream.writeBoolean(alreadyLuckSpin);
		
		// A non-null set is written as its size() followed by each stored key; for a null set
		// neither is written and nullObjError is reported.
		if(receiveLevelRewardSet!=null)
		{
			stream.writeLen(receiveLevelRewardSet.size());
			
			if(!receiveLevelRewardSet.isEmpty())
			{
				// getKeys returns the set's backing slots and slots equal to getFreeValue are
				// empty, so only real members are written and their number matches the size
				// written above; e.g. a set holding 3 and 7 writes 2, then the two keys in
				// backing-array order walked from its end, not sorted.
				int receiveLevelRewardSet_fv=receiveLevelRewardSet.getFreeValue();
				
				int[] receiveLevelRewardSet_keys=receiveLevelRewardSet.getKeys();
				
				
				for(int receiveLevelRewardSet_i=receiveLevelRewardSet_keys.Length-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
				{
					int receiveLevelRewardSet_k;
					
					if((receiveLevelRewardSet_k=receiveLevelRewardSet_keys[receiveLevelRewardSet_i])!=receiveLevelRewardSet_fv)
					{
						stream.writeInt(receiveLevelRewardSet_k);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveLevelRewardSet");
		}
		
		stream.endWriteObj(_off1_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full read but without object offset markers, so it pairs only
		// with toWriteBytesSimple.
		curIndex=stream.readInt();
		
		handCardNum=stream.readInt();
		
		receiveHandCardEndTime=stream.readLong();
		
		curLevelEnterTimes=stream.readInt();
		
		alreadyLuckSpin=stream.readBoolean();
		
		int len;
		
		len=stream.readLen();
		
		// Reuses or creates the set exactly as the full read does.
		if(receiveLevelRewardSet!=null)
		{
			receiveLevelRewardSet.clear();receiveLevelRewardSet.ensureCapacity(len);
		}
		else
		{
			receiveLevelRewardSet=new IntSet();
		}
		
		IntSet receiveLevelRewardSet_tempSet=receiveLevelRewardSet;
		
		for(int receiveLevelRewardSet_i=len-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
		{
			int receiveLevelRewardSet_k;
			
			receiveLevelRewardSet_k=stream.readInt();
			
			receiveLevelRewardSet_tempSet.add(receiveLevelRewardSet_k);
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the object markers; the order must stay in step with
		// toReadBytesSimple.
		stream.writeInt(curIndex);
		
		stream.writeInt(handCardNum);
		
		stream.writeLong(receiveHandCardEndTime);
		
		stream.writeInt(curLevelEnterTimes);
		
		stream.writeBoolean(alreadyLuckSpin);
		
		if(receiveLevelRewardSet!=null)
		{
			stream.writeLen(receiveLevelRewardSet.size());
			
			if(!receiveLevelRewardSet.isEmpty())
			{
				int receiveLevelRewardSet_fv=receiveLevelRewardSet.getFreeValue();
				
				int[] receiveLevelRewardSet_keys=receiveLevelRewardSet.getKeys();
				
				
				for(int receiveLevelRewardSet_i=receiveLevelRewardSet_keys.Length-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
				{
					int receiveLevelRewardSet_k;
					
					if((receiveLevelRewardSet_k=receiveLevelRewardSet_keys[receiveLevelRewardSet_i])!=receiveLevelRewardSet_fv)
					{
						stream.writeInt(receiveLevelRewardSet_k);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveLevelRewardSet");
		}
	}
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BoardGameFunOneData))
			return;
		
		// Scalars are copied by value, but the reward set reference is shared, so later changes to
		// either object's set show up in both.
		BoardGameFunOneData mData=(BoardGameFunOneData)data;
		
		curIndex=mData.curIndex;
		
		handCardNum=mData.handCardNum;
		
		receiveHandCardEndTime=mData.receiveHandCardEndTime;
		
		curLevelEnterTimes=mData.curLevelEnterTimes;
		
		alreadyLuckSpin=mData.alreadyLuckSpin;
		
		receiveLevelRewardSet=mData.receiveLevelRewardSet;
	}
	
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BoardGameFunOneData))
			return;
		
		BoardGameFunOneData mData=(BoardGameFunOneData)data;
		
		curIndex=mData.curIndex;
		
		handCardNum=mData.handCardNum;
		
		receiveHandCardEndTime=mData.receiveHandCardEndTime;
		
		curLevelEnterTimes=mData.curLevelEnterTimes;
		
		alreadyLuckSpin=mData.alreadyLuckSpin;
		
		// Unlike toShadowCopy, the entries go into this object's own set (cleared and resized, or
		// newly created), so the two objects do not share it afterwards.
		if(mData.receiveLevelRewardSet!=null)
		{
			if(receiveLevelRewardSet!=null)
			{
				receiveLevelRewardSet.clear();receiveLevelRewardSet.ensureCapacity(mData.receiveLevelRewardSet.size());
			}
			else
			{
				receiveLevelRewardSet=new IntSet();
			}
			
			IntSet receiveLevelRewardSettData=receiveLevelRewardSet;
			
			if(!mData.receiveLevelRewardSet.isEmpty())
			{
				// Slots equal to the source's free value are empty and are skipped, so only real
				// members are added.
				int receiveLevelRewardSet_fv=mData.receiveLevelRewardSet.getFreeValue();
				
				int[] receiveLevelRewardSet_keys=mData.receiveLevelRewardSet.getKeys();
				
				
				for(int receiveLevelRewardSet_i=receiveLevelRewardSet_keys.Length-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
				{
					int receiveLevelRewardSet_k;
					
					if((receiveLevelRewardSet_k=receiveLevelRewardSet_keys[receiveLevelRewardSet_i])!=receiveLevelRewardSet_fv)
					{
						int receiveLevelRewardSet_v0=receiveLevelRewardSet_k;
						int receiveLevelRewardSet_v1=receiveLevelRewardSet_v0;
						
						receiveLevelRewardSettData.add(receiveLevelRewardSet_v1);
					}
				}
			}
		}
		else
		{
			// A null source set makes this set null too and is reported through nullObjError.
			receiveLevelRewardSet=null;
			nullObjError("receiveLevelRewardSet");
		}
	}
	
	/// <summary>
	/// 数据是否相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type test, so data must already be a BoardGameFunOneData; scalars are
		// compared first and the first difference returns false.
		BoardGameFunOneData mData=(BoardGameFunOneData)data;
		
		if(this.curIndex!=mData.curIndex)
			return false;
		
		if(this.handCardNum!=mData.handCardNum)
			return false;
		
		if(this.receiveHandCardEndTime!=mData.receiveHandCardEndTime)
			return false;
		
		if(this.curLevelEnterTimes!=mData.curLevelEnterTimes)
			return false;
		
		if(this.alreadyLuckSpin!=mData.alreadyLuckSpin)
			return false;
		
		// Two null sets count as equal and one null set as unequal; otherwise sizes must match and
		// every member of this set must be in the other, so {1,2} equals {2,1}, while {1,2}
		// against {1,3} fails on 2.
		if(mData.receiveLevelRewardSet!=null)
		{
			if(this.receiveLevelRewardSet==null)
				return false;
			
			if(this.receiveLevelRewardSet.size()!=mData.receiveLevelRewardSet.size())
			{
				return false;
			}
			
			IntSet receiveLevelRewardSet_tSet=mData.receiveLevelRewardSet;
			
			if(!this.receiveLevelRewardSet.isEmpty())
			{
				int receiveLevelRewardSet_fv=this.receiveLevelRewardSet.getFreeValue();
				
				int[] receiveLevelRewardSet_keys=this.receiveLevelRewardSet.getKeys();
				
				for(int receiveLevelRewardSet_i=receiveLevelRewardSet_keys.Length-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
				{
					int receiveLevelRewardSet_k;
					
					if((receiveLevelRewardSet_k=receiveLevelRewardSet_keys[receiveLevelRewardSet_i])!=receiveLevelRewardSet_fv)
					{
						int receiveLevelRewardSet_v0=(int)receiveLevelRewardSet_k;
						int receiveLevelRewardSet_v1=(int)receiveLevelRewardSet_v0;
						
						if(!receiveLevelRewardSet_tSet.contains(receiveLevelRewardSet_v1))
						{
							return false;
						}
					}
				}
			}
			
		}
		else if(this.receiveLevelRewardSet!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 返回字符串形式(debug用)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("curIndex");
		writer.sb.Append(':');
		writer.sb.Append(curIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("handCardNum");
		writer.sb.Append(':');
		writer.sb.Append(handCardNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("receiveHandCardEndTime");
		writer.sb.Append(':');
		writer.sb.Append(receiveHandCardEndTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curLevelEnterTimes");
		writer.sb.Append(':');
		writer.sb.Append(curLevelEnterTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("alreadyLuckSpin");
		writer.sb.Append(':');
		writer.sb.Append(alreadyLuckSpin);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("receiveLevelRewardSet");
		writer.sb.Append(':');
		// Prints the label and Set<int>, then either the size in parentheses and one member per
		// line inside braces, or =null.
		writer.sb.Append("Set<int>");
		if(receiveLevelRewardSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receiveLevelRewardSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!receiveLevelRewardSet.isEmpty())
			{
				int receiveLevelRewardSet_fv=receiveLevelRewardSet.getFreeValue();
				
				int[] receiveLevelRewardSet_keys=receiveLevelRewardSet.getKeys();
				
				for(int receiveLevelRewardSet_i=receiveLevelRewardSet_keys.Length-1;receiveLevelRewardSet_i >= 0;--receiveLevelRewardSet_i)
				{
					int receiveLevelRewardSet_k;
					
					if((receiveLevelRewardSet_k=receiveLevelRewardSet_keys[receiveLevelRewardSet_i])!=receiveLevelRewardSet_fv)
					{
						writer.writeTabs();
						writer.sb.Append(receiveLevelRewardSet_k);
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
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives a new object an empty reward set, so it can be written or printed before any read
		// or copy.
		receiveLevelRewardSet=new IntSet();
	}
	
	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroes every scalar and drops the set reference rather than clearing it, so a pooled
		// object has a null set until initDefault, a read or toCopy from a non-null source
		// supplies one.
		curIndex=0;
		
		handCardNum=0;
		
		receiveHandCardEndTime=0L;
		
		curLevelEnterTimes=0;
		
		alreadyLuckSpin=false;
		
		receiveLevelRewardSet=null;
	}
}
