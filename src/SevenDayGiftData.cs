/*
 * Holds the set of seven-day gift function ids the player has already claimed, kept in an IntSet.
 * The serializers write the count and then each key. The readers refill the set in place, or
 * create it when it is null. The IntSet keeps keys in an open table where a slot equal to
 * getFreeValue is empty, so every loop over getKeys skips that value. initDefault makes an empty
 * set and toRelease drops it to null, so a released instance needs initDefault or a read before
 * use.
 */
using ShineEngine;

/// <summary>
/// 七日礼包表
///
/// </summary>
public class SevenDayGiftData:BaseData
{
	/** 已领取的日程功能set */
	public IntSet gainedSevenDayGiftFunctionSet;
	
	public const int dataID=6352;
	
	public SevenDayGiftData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "SevenDayGiftData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off6353=stream.startReadObj();
		
		// The length prefix tells how many ints follow. An existing set is cleared and reserves
		// len slots, so a stream with len 0 leaves an empty set that is not null.
		int len=stream.readLen();
		if(gainedSevenDayGiftFunctionSet!=null)
		{
			gainedSevenDayGiftFunctionSet.clear();
			gainedSevenDayGiftFunctionSet.ensureCapacity(len);
		}
		else
		{
			gainedSevenDayGiftFunctionSet=new IntSet();
		}
		IntSet gainedSevenDayGiftFunctionSetT=this.gainedSevenDayGiftFunctionSet;
		// Counting down from len-1 simply runs len steps. The read order does not matter because
		// the values go into a set.
		for(int i=len-1;i>=0;--i)
		{
			int temp;
			
			temp=stream.readInt();
			gainedSevenDayGiftFunctionSetT.add(temp);
			
		}
		stream.endReadObj(_off6353);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off6354=stream.startWriteObj();
		
		if(gainedSevenDayGiftFunctionSet!=null)
		{
			// Writes size() rather than the table length, so the prefix counts only real keys and
			// matches the number of writeInt calls in the loop below.
			stream.writeLen(gainedSevenDayGiftFunctionSet.size());
			if(!gainedSevenDayGiftFunctionSet.isEmpty())
			{
				IntSet gainedSevenDayGiftFunctionSet=this.gainedSevenDayGiftFunctionSet;
				int _freeVal=gainedSevenDayGiftFunctionSet.getFreeValue();
				int[] _table=gainedSevenDayGiftFunctionSet.getKeys();
				
				// Walks every table slot and writes only the real keys. For example, a length-8
				// table holding keys 3 and 5 writes just those two ints and skips the free slots.
				for(int i=_table.Length-1;i>=0;--i)
				{
					int v=_table[i];
					if(v!=_freeVal)
					{
						
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			// A null set writes no length prefix here; nullObjError is called with the field name
			// instead.
			nullObjError("gainedSevenDayGiftFunctionSet");
		}
		stream.endWriteObj(_off6354);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		int len=stream.readLen();
		if(gainedSevenDayGiftFunctionSet!=null)
		{
			gainedSevenDayGiftFunctionSet.clear();
			gainedSevenDayGiftFunctionSet.ensureCapacity(len);
		}
		else
		{
			gainedSevenDayGiftFunctionSet=new IntSet();
		}
		IntSet gainedSevenDayGiftFunctionSetT=this.gainedSevenDayGiftFunctionSet;
		for(int i=len-1;i>=0;--i)
		{
			int temp;
			
			temp=stream.readInt();
			gainedSevenDayGiftFunctionSetT.add(temp);
			
		}
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		if(gainedSevenDayGiftFunctionSet!=null)
		{
			stream.writeLen(gainedSevenDayGiftFunctionSet.size());
			
			if(!gainedSevenDayGiftFunctionSet.isEmpty())
			{
				IntSet gainedSevenDayGiftFunctionSet=this.gainedSevenDayGiftFunctionSet;
				int _freeVal=gainedSevenDayGiftFunctionSet.getFreeValue();
				int[] _table=gainedSevenDayGiftFunctionSet.getKeys();
				
				for(int i=_table.Length-1;i>=0;--i)
				{
					int v=_table[i];
					if(v!=_freeVal)
					{
						
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("gainedSevenDayGiftFunctionSet");
		}
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is SevenDayGiftData))
			return;
		
		SevenDayGiftData mData=(SevenDayGiftData)data;
		
		// Shadow copy shares the source's IntSet reference, so later adds on either object show up
		// in both. toCopy below builds a separate set instead.
		gainedSevenDayGiftFunctionSet=mData.gainedSevenDayGiftFunctionSet;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is SevenDayGiftData))
			return;
		
		SevenDayGiftData mData=(SevenDayGiftData)data;
		
		// A null source sets this field to null too and then calls nullObjError. Otherwise the
		// target set is cleared or created and then refilled key by key.
		if(mData.gainedSevenDayGiftFunctionSet!=null)
		{
			if(gainedSevenDayGiftFunctionSet!=null)
			{
				gainedSevenDayGiftFunctionSet.clear();
				gainedSevenDayGiftFunctionSet.ensureCapacity(mData.gainedSevenDayGiftFunctionSet.size());
			}
			else
			{
				gainedSevenDayGiftFunctionSet=new IntSet();
			}
			IntSet gainedSevenDayGiftFunctionSetT=this.gainedSevenDayGiftFunctionSet;
			if(!mData.gainedSevenDayGiftFunctionSet.isEmpty())
			{
				IntSet gainedSevenDayGiftFunctionSet=mData.gainedSevenDayGiftFunctionSet;
				int _freeVal=gainedSevenDayGiftFunctionSet.getFreeValue();
				int[] _table=gainedSevenDayGiftFunctionSet.getKeys();
				
				for(int i=_table.Length-1;i>=0;--i)
				{
					int k=_table[i];
					if(k!=_freeVal)
					{
						int temp=k;
						
						gainedSevenDayGiftFunctionSetT.add(temp);
					}
				}
			}
		}
		else
		{
			gainedSevenDayGiftFunctionSet=null;
			nullObjError("gainedSevenDayGiftFunctionSet");
		}
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		SevenDayGiftData mData=(SevenDayGiftData)data;
		
		if(mData.gainedSevenDayGiftFunctionSet!=null)
		{
			if(gainedSevenDayGiftFunctionSet==null)
				return false;
			
			// Equal sizes, plus every key of this set found in the other, mean the sets are equal.
			// For example, {3,5} and {5,3} match, while {3,5} and {3,6} fail at 5.
			if(gainedSevenDayGiftFunctionSet.size()!=mData.gainedSevenDayGiftFunctionSet.size())
				return false;
			
			IntSet gainedSevenDayGiftFunctionSetB=mData.gainedSevenDayGiftFunctionSet;
			if(!gainedSevenDayGiftFunctionSet.isEmpty())
			{
				IntSet gainedSevenDayGiftFunctionSetA=this.gainedSevenDayGiftFunctionSet;
				int _freeVal=gainedSevenDayGiftFunctionSetA.getFreeValue();
				int[] _table=gainedSevenDayGiftFunctionSetA.getKeys();
				
				for(int i=_table.Length-1;i>=0;--i)
				{
					int key=_table[i];
					if(key!=_freeVal)
					{
						if(!gainedSevenDayGiftFunctionSetB.contains(key))
							return false;
					}
				}
			}
		}
		else
		{
			// Two null sets count as equal; one null and one non-null set do not.
			if(gainedSevenDayGiftFunctionSet!=null)
				return false;
			
		}
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("gainedSevenDayGiftFunctionSet");
		writer.sb.Append(':');
		// The output looks like Set<int>(2) followed by the keys inside braces, one per line, or
		// Set<int>=null when the set is missing.
		writer.sb.Append("Set<int>");
		if(gainedSevenDayGiftFunctionSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainedSevenDayGiftFunctionSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!gainedSevenDayGiftFunctionSet.isEmpty())
			{
				IntSet gainedSevenDayGiftFunctionSet=this.gainedSevenDayGiftFunctionSet;
				int _freeVal=gainedSevenDayGiftFunctionSet.getFreeValue();
				int[] _table=gainedSevenDayGiftFunctionSet.getKeys();
				
				
				for(int i=_table.Length-1;i>=0;--i)
				{
					int key=_table[i];
					if(key!=_freeVal)
					{
						int v=key;
						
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
		
	}
	
	
	public override void initDefault()
	{
		gainedSevenDayGiftFunctionSet=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		gainedSevenDayGiftFunctionSet=null;
	}
}
