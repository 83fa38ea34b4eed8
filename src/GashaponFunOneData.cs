/*
 * Holds one record of three values, an int index, a set of int positions and an int score, and
 * moves it between byte streams, other instances and text. Both stream formats use the same field
 * order, index then the set then score, with the set written as a count followed by its members.
 * The full format wraps the fields in a startReadObj/endReadObj pair and the simple one does not.
 * Readers reuse an existing set by clearing it, or create one when the field is null. initDefault
 * and toRelease switch the set between an empty instance and null.
 */
using ShineEngine;

/// <summary>
/// 扭蛋机(玩法图标)(生成代码,不要手动修改)
/// </summary>
public class GashaponFunOneData:BaseData
{
	/// <summary>
	/// dataID:6215
	/// </summary>
	public const int dataID=6215;
	
	public int index;
	/// <summary>
	/// point.已命中的方位
	/// </summary>
	public IntSet hitIndexSets;
	
	public int score;
	
	
	public GashaponFunOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "GashaponFunOneData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _subLen=stream.startReadObj();
		index=stream.readInt();
		
		// The count comes before the members. The loop reads exactly that many ints and counts
		// down only to repeat _len times, so a count of 0 leaves an empty set.
		int _len=stream.readLen();
		// An existing set is emptied and presized rather than replaced, so any other holder of
		// this same IntSet reference sees the newly read contents.
		if(hitIndexSets!=null)
		{
			hitIndexSets.clear();
			hitIndexSets.ensureCapacity(_len);
		}
		else
		{
			hitIndexSets=new IntSet();
		}
		
		IntSet v=hitIndexSets;
		int v1;
		
		for(int i=_len-1;i>=0;--i)
		{
			v1=stream.readInt();
			v.add(v1);
		}
		
		score=stream.readInt();
		stream.endReadObj(_subLen);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _subLen=stream.startWriteObj();
		stream.writeInt(index);
		
		if(hitIndexSets!=null)
		{
			stream.writeLen(hitIndexSets.size());
			
			if(!hitIndexSets.isEmpty())
			{
				// getKeys returns the raw slot table, where unused slots hold the free value.
				// Skipping those slots writes only real members: members {3,7} write a count of 2
				// and then two ints, in slot order.
				int freeVal=hitIndexSets.getFreeValue();
				int[] table=hitIndexSets.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal)
					{
						stream.writeInt(table[i]);
					}
				}
			}
		}
		else
		{
			nullObjError("hitIndexSets");
		}
		
		stream.writeInt(score);
		stream.endWriteObj(_subLen);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		index=stream.readInt();
		
		int _len=stream.readLen();
		if(hitIndexSets!=null)
		{
			hitIndexSets.clear();
			hitIndexSets.ensureCapacity(_len);
		}
		else
		{
			hitIndexSets=new IntSet();
		}
		
		IntSet v=hitIndexSets;
		int v1;
		
		for(int i=_len-1;i>=0;--i)
		{
			v1=stream.readInt();
			v.add(v1);
		}
		
		score=stream.readInt();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(index);
		
		if(hitIndexSets!=null)
		{
			stream.writeLen(hitIndexSets.size());
			
			if(!hitIndexSets.isEmpty())
			{
				int freeVal=hitIndexSets.getFreeValue();
				int[] table=hitIndexSets.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal)
					{
						stream.writeInt(table[i]);
					}
				}
			}
		}
		else
		{
			nullObjError("hitIndexSets");
		}
		
		stream.writeInt(score);
	}
	
	/** 复制(因为是final的不能被继承,所以不会有问题) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GashaponFunOneData))
			return;
		
		GashaponFunOneData mData=(GashaponFunOneData)data;
		
		index=mData.index;
		
		// Both objects share the same IntSet instance afterwards, so a later change through either
		// object shows in both. toCopy below builds a separate set instead.
		hitIndexSets=mData.hitIndexSets;
		score=mData.score;
		
	}
	
	/** 复制(因为是final的不能被继承,所以不会有问题) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is GashaponFunOneData))
			return;
		
		GashaponFunOneData mData=(GashaponFunOneData)data;
		
		index=mData.index;
		
		// Copies members one by one into this object's own set. A null source set leaves this
		// field null as well, after which nullObjError is called.
		if(mData.hitIndexSets!=null)
		{
			if(hitIndexSets!=null)
			{
				hitIndexSets.clear();
				hitIndexSets.ensureCapacity(mData.hitIndexSets.size());
			}
			else
			{
				hitIndexSets=new IntSet();
			}
			
			IntSet v=hitIndexSets;
			int v1;
			
			if(!mData.hitIndexSets.isEmpty())
			{
				int freeVal=mData.hitIndexSets.getFreeValue();
				int[] table=mData.hitIndexSets.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal)
					{
						v1=table[i];
						
						v.add(v1);
					}
				}
			}
		}
		else
		{
			hitIndexSets=null;
			nullObjError("hitIndexSets");
		}
		
		score=mData.score;
		
	}
	
	/// <summary>
	/// The argument is cast without a type check, so it has to be a GashaponFunOneData or the cast
	/// throws.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		GashaponFunOneData mData=(GashaponFunOneData)data;
		
		if(index!=mData.index)
			return false;
		if(mData.hitIndexSets!=null)
		{
			if(hitIndexSets==null)
				return false;
			
			// Because a set holds no duplicates, equal sizes plus every member of this set being
			// found in the other mean the two sets hold the same members.
			if(hitIndexSets.size()!=mData.hitIndexSets.size())
			{
				return false;
			}
			
			IntSet v=mData.hitIndexSets;
			
			if(!hitIndexSets.isEmpty())
			{
				int freeVal=hitIndexSets.getFreeValue();
				int[] table=hitIndexSets.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal && !v.contains(table[i]))
					{
						return false;
					}
				}
			}
		}
		else if(hitIndexSets!=null)
		{
			return false;
		}
		
		if(score!=mData.score)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("hitIndexSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		// For members {3,7} this prints Set<int>(2), then a braced block with one member per line.
		// A null set prints Set<int>=null instead.
		if(hitIndexSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(hitIndexSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!hitIndexSets.isEmpty())
			{
				int[] values=hitIndexSets.getKeys();
				int freeVal=hitIndexSets.getFreeValue();
				
				for(int i=values.Length-1;i>=0;--i)
				{
					int v=values[i];
					if(v!=freeVal)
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
		
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
	}
	
	//way
	
	public override void initDefault()
	{
		// Gives a fresh empty set. The write methods need it, because a null set reaches
		// nullObjError and is not written.
		hitIndexSets=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets every field for reuse. The set is dropped to null rather than emptied, so
		// initDefault or a stream read must run before this object is written again.
		index=0;
		hitIndexSets=null;
		score=0;
	}
}
