/*
 * Holds spin counters, a score and an int set of prize indices. Both binary forms serialize them
 * in the order todaySpinNum, set length, set elements, score, totalSpinNum. Unlike the nullable
 * map in AnnounceData, the set has no presence flag: readers always produce a set, and writers
 * report a null set through nullObjError. initDefault and the read methods create the set, while
 * toRelease sets it to null.
 */
using ShineEngine;

/// <summary>
/// 幸运大转盘数据
/// </summary>
public class LuckSpinOneData:BaseData
{
	/// <summary>
	/// 今日抽奖次数
	/// </summary>
	public int todaySpinNum;
	/// <summary>
	/// 已被领取的奖品档次
	/// </summary>
	public IntSet prizeIndexSet;
	/// <summary>
	/// 积分数量
	/// </summary>
	public int score;
	/// <summary>
	/// 总转动次数
	/// </summary>
	public int totalSpinNum;
	/// <summary>
	/// Type id that the constructor assigns to _dataID.
	/// </summary>
	public const int dataID=6194;

	public LuckSpinOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "LuckSpinOneData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int off=stream.startReadObj();
		
		todaySpinNum=stream.readInt();

		// No null flag precedes the length, so a read always leaves a non-null set, empty when the
		// length is 0. An existing set is cleared and reused.
		int func_len=stream.readLen();
		
		if(prizeIndexSet!=null)
		{
			prizeIndexSet.clear();
			prizeIndexSet.ensureCapacity(func_len);
		}
		else
		{
			prizeIndexSet=new IntSet();
		}
		
		var col=prizeIndexSet;
		
		// Reads func_len ints in a row; for example, length 2 followed by 5 and 2 adds 5 and then
		// 2.
		for(int func_i=func_len-1;func_i>=0;--func_i)
		{
			int v;
			v=stream.readInt();
			
			col.add(v);
		}

		score=stream.readInt();
		totalSpinNum=stream.readInt();
		
		stream.endReadObj(off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int off=stream.startWriteObj();
		
		stream.writeInt(todaySpinNum);

		// Writes size(), then each occupied key, skipping slots equal to the free value. A null
		// set is not encoded and goes to nullObjError instead.
		if(prizeIndexSet!=null)
		{
			stream.writeLen(prizeIndexSet.size());
			
			if(!prizeIndexSet.isEmpty())
			{
				int func_freeVal=prizeIndexSet.getFreeValue();
				int[] func_keys=prizeIndexSet.getKeys();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int v=func_keys[func_i];
					
					if(v!=func_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("prizeIndexSet");
		}

		stream.writeInt(score);
		stream.writeInt(totalSpinNum);
		
		stream.endWriteObj(off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		todaySpinNum=stream.readInt();

		int func_len=stream.readLen();
		
		if(prizeIndexSet!=null)
		{
			prizeIndexSet.clear();
			prizeIndexSet.ensureCapacity(func_len);
		}
		else
		{
			prizeIndexSet=new IntSet();
		}
		
		var col=prizeIndexSet;
		
		for(int func_i=func_len-1;func_i>=0;--func_i)
		{
			int v;
			v=stream.readInt();
			
			col.add(v);
		}

		score=stream.readInt();
		totalSpinNum=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(todaySpinNum);

		if(prizeIndexSet!=null)
		{
			stream.writeLen(prizeIndexSet.size());
			
			if(!prizeIndexSet.isEmpty())
			{
				int func_freeVal=prizeIndexSet.getFreeValue();
				int[] func_keys=prizeIndexSet.getKeys();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int v=func_keys[func_i];
					
					if(v!=func_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("prizeIndexSet");
		}

		stream.writeInt(score);
		stream.writeInt(totalSpinNum);
	}



    /// <summary>
    /// Shares the source's set reference, so changes to the set through either object are seen by
    /// both.
    /// </summary>
    protected override void toShadowCopy(BaseData data)
	{
		if(!(data is LuckSpinOneData))
			return;
		
		LuckSpinOneData mData=(LuckSpinOneData)data;
		
		todaySpinNum=mData.todaySpinNum;
		prizeIndexSet=mData.prizeIndexSet;
		score=mData.score;
		totalSpinNum=mData.totalSpinNum;
	}
	
	/// <summary>
	/// Copies the set element by element into this object's own set, reusing it when present. A
	/// null source sets this field to null and then calls nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is LuckSpinOneData))
			return;
		
		LuckSpinOneData mData=(LuckSpinOneData)data;
		
		todaySpinNum=mData.todaySpinNum;

		if(mData.prizeIndexSet!=null)
		{
			if(prizeIndexSet!=null)
			{
				prizeIndexSet.clear();
				prizeIndexSet.ensureCapacity(mData.prizeIndexSet.size());
			}
			else
			{
				prizeIndexSet=new IntSet();
			}
			
			var tcol=prizeIndexSet;
			IntSet scol=mData.prizeIndexSet;
			
			if(!scol.isEmpty())
			{
				int func_freeVal=scol.getFreeValue();
				int[] func_keys=scol.getKeys();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int v=func_keys[func_i];
					
					if(v!=func_freeVal)
					{
						int _v;
						_v=v;
						
						tcol.add(_v);
					}
				}
			}
		}
		else
		{
			prizeIndexSet=null;
			nullObjError("prizeIndexSet");
		}

		score=mData.score;
		totalSpinNum=mData.totalSpinNum;
	}
	
	/// <summary>
	/// Sets are compared first by size, then by checking that each occupied element here is
	/// contained in the other set.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		LuckSpinOneData mData=(LuckSpinOneData)data;
		
		if(todaySpinNum!=mData.todaySpinNum)
			return false;

		if(mData.prizeIndexSet!=null)
		{
			if(prizeIndexSet==null)
				return false;
			
			if(prizeIndexSet.size()!=mData.prizeIndexSet.size())
				return false;
				
			IntSet values=mData.prizeIndexSet;
			
			if(!prizeIndexSet.isEmpty())
			{
				int func_freeVal=prizeIndexSet.getFreeValue();
				int[] func_keys=prizeIndexSet.getKeys();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int v1=func_keys[func_i];
					
					if(v1!=func_freeVal)
					{
						if(!(values.contains(v1)))
							return false;
					}
				}
			}
		}
		else if(prizeIndexSet!=null)
		{
			return false;
		}

		if(score!=mData.score)
			return false;
		if(totalSpinNum!=mData.totalSpinNum)
			return false;

		return true;
	}
	
	/// <summary>
	/// Prints the set as Set&lt;int&gt;(n) followed by a braced block with one element per line, or
	/// =null when the set is absent.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("todaySpinNum"); writer.sb.Append(':');writer.sb.Append(todaySpinNum); writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("prizeIndexSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(prizeIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(prizeIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!prizeIndexSet.isEmpty())
			{
				int func_freeVal=prizeIndexSet.getFreeValue();
				int[] func_keys=prizeIndexSet.getKeys();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int v=func_keys[func_i];
					
					if(v!=func_freeVal)
					{
						writer.writeTabs();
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
		
		writer.writeTabs();writer.sb.Append("score"); writer.sb.Append(':');writer.sb.Append(score); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("totalSpinNum"); writer.sb.Append(':');writer.sb.Append(totalSpinNum); writer.writeEnter();
	}

	/// <summary>
	/// Creates an empty set so that a new object can be written without reaching nullObjError.
	/// </summary>
	public override void initDefault()
	{
		prizeIndexSet=new IntSet();
	}

	/// <summary>
	/// Sets the set to null, so a pooled object needs initDefault or a read before it can be
	/// written again without nullObjError.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		todaySpinNum=0;
		prizeIndexSet=null;
		score=0;
		totalSpinNum=0;
	}
}
