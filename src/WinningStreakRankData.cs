/*
 * Holds two int counters and an integer set of claimed reward indices, with the BaseData hooks for
 * them. Both binary forms write totalScore, winningStreakNum, then the set as a length followed by
 * its members, and read them back in that order; only the full form adds the
 * startWriteObj/endWriteObj frame. Shadow copy shares the set instance, while deep copy rebuilds
 * it entry by entry.
 */
using ShineEngine;

/// <summary>
/// 连胜排行活动数据
/// </summary>
[Hotfix]
public class WinningStreakRankData:BaseData
{
	/// <summary>
	/// The constructor copies this into _dataID, so every instance carries this type's id.
	/// </summary>
	public const int dataID=6307;
	
	/** 分数总计 */
	public int totalScore;
	
	/** 累计胜利次数 */
	public int winningStreakNum;
	
	/** 已领取奖励分数档位 */
	public IntSet gainScoreRewardIndexSet;
	
	public WinningStreakRankData()
	{
		_dataID=dataID;
	}
	
	[Hotfix(false)]
	public override string getDataClassName()
	{
		return "WinningStreakRankData";
	}
	
	/// <summary>
	/// 从二进制流中读取(反序列化)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned here must be passed to endReadObj after the set is read, matching the
		// frame toWriteBytesFull writes.
		int _subLen=stream.startReadObj();
		totalScore=stream.readInt();
		
		winningStreakNum=stream.readInt();
		
		var len_1 = stream.readLen();
		// An existing set is cleared and resized for reuse, and a new one is created only when the
		// field is null.
		if (gainScoreRewardIndexSet != null)
		{
			gainScoreRewardIndexSet.clear();
			gainScoreRewardIndexSet.ensureCapacity(len_1);
		}
		else
		{
			gainScoreRewardIndexSet = new IntSet();
		}
		var v_1 = gainScoreRewardIndexSet;
		// Reads exactly len_1 ints into the set. Their order is irrelevant, and a length of 0
		// leaves the set empty.
		for (int i_1 = len_1 - 1; i_1 >= 0; -- i_1)
		{
			int v;
			v=stream.readInt();
			
			v_1.add(v);
		}
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入二进制流(序列化)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _subLen=stream.startWriteObj();
		stream.writeInt(totalScore);
		
		stream.writeInt(winningStreakNum);
		
		// A null set is reported through nullObjError, and no length is written for it.
		if (gainScoreRewardIndexSet!=null)
		{
			// Array slots equal to getFreeValue() are not set members and are skipped. With keys
			// [f,9,f,3], the writer emits length 2, then 3, then 9.
			var v = gainScoreRewardIndexSet.getFreeValue();
			stream.writeLen(gainScoreRewardIndexSet.size());
			
			if (!gainScoreRewardIndexSet.isEmpty())
			{
				var values = gainScoreRewardIndexSet.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v1 = values[i_1];
					
					if (v1!=v)
					{
						stream.writeInt(v1);
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("gainScoreRewardIndexSet");
		}
		
		stream.endWriteObj(_subLen);
	}
	
	/// <summary>
	/// 从简版二进制流中读取(反序列化)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		totalScore=stream.readInt();
		
		winningStreakNum=stream.readInt();
		
		// Same sequence as toReadBytesFull without the object frame, so it reads only what
		// toWriteBytesSimple writes.
		var len_1 = stream.readLen();
		if (gainScoreRewardIndexSet != null)
		{
			gainScoreRewardIndexSet.clear();
			gainScoreRewardIndexSet.ensureCapacity(len_1);
		}
		else
		{
			gainScoreRewardIndexSet = new IntSet();
		}
		var v_1 = gainScoreRewardIndexSet;
		for (int i_1 = len_1 - 1; i_1 >= 0; -- i_1)
		{
			int v;
			v=stream.readInt();
			
			v_1.add(v);
		}
		
	}
	
	/// <summary>
	/// 写入二进制流(序列化)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(totalScore);
		
		stream.writeInt(winningStreakNum);
		
		// Same as the full write minus the frame, with the field order kept identical to
		// toReadBytesSimple.
		if (gainScoreRewardIndexSet!=null)
		{
			var v = gainScoreRewardIndexSet.getFreeValue();
			stream.writeLen(gainScoreRewardIndexSet.size());
			
			if (!gainScoreRewardIndexSet.isEmpty())
			{
				var values = gainScoreRewardIndexSet.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v1 = values[i_1];
					
					if (v1!=v)
					{
						stream.writeInt(v1);
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("gainScoreRewardIndexSet");
		}
		
	}
	
	/// <summary>
	/// 复制数据(shadow copy)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is WinningStreakRankData))
			return;
		
		WinningStreakRankData mData=(WinningStreakRankData)data;
		
		totalScore=mData.totalScore;
		
		winningStreakNum=mData.winningStreakNum;
		
		// The reference is shared, so later adds to either object's set show up in both.
		gainScoreRewardIndexSet=mData.gainScoreRewardIndexSet;
		
	}
	
	/// <summary>
	/// 复制数据(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is WinningStreakRankData))
			return;
		
		WinningStreakRankData mData=(WinningStreakRankData)data;
		
		totalScore=mData.totalScore;
		
		winningStreakNum=mData.winningStreakNum;
		
		// The target's own set is reused or created, then filled with the source's members, so the
		// two stay independent after the copy.
		if (mData.gainScoreRewardIndexSet!=null)
		{
			var v = mData.gainScoreRewardIndexSet.getFreeValue();
			if (gainScoreRewardIndexSet!=null)
			{
				gainScoreRewardIndexSet.clear();
				gainScoreRewardIndexSet.ensureCapacity(mData.gainScoreRewardIndexSet.size());
			}
			else
			{
				gainScoreRewardIndexSet = new IntSet();
			}
			var v1 = gainScoreRewardIndexSet;
			
			if (!mData.gainScoreRewardIndexSet.isEmpty())
			{
				var values = mData.gainScoreRewardIndexSet.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v2 = values[i_1];
					if (v2 != v)
					{
						int v3 = v2;
						
						v1.add(v3);
					}
				}
				
			}
		}
		else
		{
			// A null source set nulls this field and reports it through nullObjError.
			gainScoreRewardIndexSet=null;
			nullObjError("gainScoreRewardIndexSet");
		}
		
	}
	
	/// <summary>
	/// 数据是否一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// data must be a WinningStreakRankData, or the cast throws InvalidCastException.
		WinningStreakRankData mData=(WinningStreakRankData)data;
		
		if(totalScore!=mData.totalScore)
			return false;
		
		if(winningStreakNum!=mData.winningStreakNum)
			return false;
		
		// Both null counts as equal. Otherwise the sizes must match and every member here must be
		// in the other set; for example, {0,2} and {2,0} match, while {0,2} and {0,5} fail at 2.
		if (mData.gainScoreRewardIndexSet!=null)
		{
			if (gainScoreRewardIndexSet==null)
				return false;
			if (gainScoreRewardIndexSet.size()!=mData.gainScoreRewardIndexSet.size())
				return false;
			var v1 = mData.gainScoreRewardIndexSet;
			if (!gainScoreRewardIndexSet.isEmpty())
			{
				var v = gainScoreRewardIndexSet.getFreeValue();
				var values = gainScoreRewardIndexSet.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v0 = values[i_1];
					if (v0 != v && !v1.contains(v0))
					{
						return false;
					}
				}
				
			}
		}
		else if (gainScoreRewardIndexSet!=null)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints each counter as name:value. The set prints as its name, "Set<int>", its size in
		// parentheses and its members in braces, or with "=null" appended when absent.
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("winningStreakNum");
		writer.sb.Append(':');
		writer.sb.Append(winningStreakNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gainScoreRewardIndexSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if (gainScoreRewardIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainScoreRewardIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if (!gainScoreRewardIndexSet.isEmpty())
			{
				var v = gainScoreRewardIndexSet.getFreeValue();
				var values = gainScoreRewardIndexSet.getKeys();
				for(int i_1=values.Length - 1;i_1 >= 0;--i_1)
				{
					var v1 = values[i_1];
					if (v1 != v)
					{
						writer.writeTabs();
						writer.sb.Append(v1);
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
	
	public override void initDefault()
	{
		// Only the set needs creating, because the int counters already default to 0.
		gainScoreRewardIndexSet=new IntSet();;
	}
	
	protected override void toRelease(DataPool pool)
	{
		
		totalScore=0;
		
		winningStreakNum=0;
		
		// The set is nulled rather than cleared, and the read and deep-copy paths create a new one
		// when they find null.
		gainScoreRewardIndexSet=null;
	}
}
