/*
 * Stores one npc's interaction record: two favor ints, a set of ints and an int-to-int count map.
 * It moves that record through binary streams, shallow and deep copies, equality checks and an
 * indented text dump. Every reader and writer uses the order id, favor, specials, accFavor,
 * actionNum, which differs from the declaration order, so a new field must go into all four stream
 * methods at the same position. specials is sent as a bare length plus keys. actionNum may be null
 * and is preceded by a presence boolean. Collections are walked through their raw key tables,
 * skipping slots that hold the free value.
 */
using ShineEngine;

/// <summary>
/// npc互动记录数据
/// </summary>
public class NpcInteractiveData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6156;

	/// <summary>
	/// 已完成主线节点
	/// </summary>
	public IntSet specialss;
	/// <summary>
	/// 解锁的任务
	/// </summary>
	public IntSet specials;
	/// <summary>
	/// (npcId)
	/// </summary>
	public int id=0;
	/// <summary>
	/// 好感等级
	/// </summary>
	public int accFavor=0;
	/// <summary>
	/// 行为idt次数
	/// </summary>
	public IntIntMap actionNum;
	/// <summary>
	/// 好感度
	/// </summary>
	public int favor=0;

	/// <summary>
	/// Stores the constant 6156 in _dataID for this type.
	/// </summary>
	public NpcInteractiveData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NpcInteractiveData";
	}

	/// <summary>
	/// Unlike the offline work classes, there is no base call here: all fields are read inside one
	/// startReadObj/endReadObj wrapper.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();
		
		id=stream.readInt();
		
		favor=stream.readInt();
		
		// The set length is read with no presence flag, so specials always ends up non-null after
		// a read. For example, length 3 gives three readInt calls.
		int len=stream.readLen();
		
		// Reuses an existing set by clearing it and growing it to len; otherwise a new IntSet is
		// allocated.
		if(specials!=null)
		{specials.clear();specials.ensureCapacity(len);}else{specials=new IntSet();}
		IntSet specials_tempSet=specials;
		
		// Counts down from len-1 to 0 only to run len times; the key order on the stream does not
		// matter for a set.
		for(int i=len-1;i>=0;--i)
		{
			int specials_key;
			specials_key=stream.readInt();
			
			specials_tempSet.add(specials_key);
		}
		
		accFavor=stream.readInt();
		
		// A false flag means the writer had a null map, so actionNum is set to null instead of an
		// empty map. For example, true, 2, 5, 1, 9, 4 gives a map of {5:1, 9:4}.
		if(stream.readBoolean())
		{
			int len2=stream.readLen();
			
			// The existing map is cleared and resized rather than replaced, which keeps the same
			// object that other references may share.
			if(actionNum!=null)
			{actionNum.clear();actionNum.ensureCapacity(len2);}else{actionNum=new IntIntMap(len2);}
			IntIntMap actionNum_tempMap=actionNum;
			
			for(int i2=len2-1;i2>=0;--i2)
			{
				int actionNum_key;
				int actionNum_value;
				
				actionNum_key=stream.readInt();
				
				actionNum_value=stream.readInt();
				
				actionNum_tempMap.put(actionNum_key,actionNum_value);
			}
		}
		else
		{
			actionNum=null;
		}
		
		stream.endReadObj(_off_);
	}

	/// <summary>
	/// Writes in the same order and with the same wrapper that toReadBytesFull expects.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.writeInt(favor);
		
		// A null set has no flag to fall back on, so it goes to nullObjError instead of writing a
		// length.
		if(specials!=null)
		{
			stream.writeLen(specials.size());
			if(!specials.isEmpty())
			{
				// Keys are taken from the backing table, from the last slot to the first. Slots
				// equal to the free value are skipped, so exactly size() keys are written to match
				// the length.
				int specials_freeVal=specials.getFreeValue();
				int[] specials_table=specials.getKeys();
				for(int specials_i=specials_table.Length - 1;specials_i >= 0;--specials_i)
				{
					int specials_key=specials_table[specials_i];
					if(specials_key!=specials_freeVal)
					{
						stream.writeInt(specials_key);
					}
				}
			}
		}
		else
		{
			nullObjError("specials");
		}
		
		stream.writeInt(accFavor);
		
		// The presence boolean lets the reader tell a null map from an empty one: null writes only
		// false, and empty writes true then length 0.
		if(actionNum!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(actionNum.size());
			if(!actionNum.isEmpty())
			{
				int actionNum_freeVal=actionNum.getFreeValue();
				int[] actionNum_table=actionNum.getKeys();
				int[] actionNum_values=actionNum.getValues();
				// Keys and values share slot indexes in the parallel arrays, so a key and its
				// value are read at the same index and written as one pair.
				for(int actionNum_i=actionNum_table.Length - 1;actionNum_i >= 0;--actionNum_i)
				{
					int actionNum_key=actionNum_table[actionNum_i];
					if(actionNum_key!=actionNum_freeVal)
					{
						int actionNum_value=actionNum_values[actionNum_i];
						
						stream.writeInt(actionNum_key);
						
						stream.writeInt(actionNum_value);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// Same field sequence as the full read but without the object wrapper.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		
		favor=stream.readInt();
		
		int len=stream.readLen();
		
		if(specials!=null)
		{specials.clear();specials.ensureCapacity(len);}else{specials=new IntSet();}
		IntSet specials_tempSet=specials;
		
		for(int i=len-1;i>=0;--i)
		{
			int specials_key;
			specials_key=stream.readInt();
			
			specials_tempSet.add(specials_key);
		}
		
		accFavor=stream.readInt();
		
		if(stream.readBoolean())
		{
			int len2=stream.readLen();
			
			if(actionNum!=null)
			{actionNum.clear();actionNum.ensureCapacity(len2);}else{actionNum=new IntIntMap(len2);}
			IntIntMap actionNum_tempMap=actionNum;
			
			for(int i2=len2-1;i2>=0;--i2)
			{
				int actionNum_key;
				int actionNum_value;
				
				actionNum_key=stream.readInt();
				
				actionNum_value=stream.readInt();
				
				actionNum_tempMap.put(actionNum_key,actionNum_value);
			}
			// The early return skips the line below, so only the false-flag path nulls the map.
			return;
		}
		
		actionNum=null;
	}

	/// <summary>
	/// The unwrapped counterpart of toWriteBytesFull; its output is only readable by
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		stream.writeInt(favor);
		
		if(specials!=null)
		{
			stream.writeLen(specials.size());
			if(!specials.isEmpty())
			{
				int specials_freeVal=specials.getFreeValue();
				int[] specials_table=specials.getKeys();
				for(int specials_i=specials_table.Length - 1;specials_i >= 0;--specials_i)
				{
					int specials_key=specials_table[specials_i];
					if(specials_key!=specials_freeVal)
					{
						stream.writeInt(specials_key);
					}
				}
			}
		}
		else
		{
			nullObjError("specials");
		}
		
		stream.writeInt(accFavor);
		
		if(actionNum!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(actionNum.size());
			if(!actionNum.isEmpty())
			{
				int actionNum_freeVal=actionNum.getFreeValue();
				int[] actionNum_table=actionNum.getKeys();
				int[] actionNum_values=actionNum.getValues();
				for(int actionNum_i=actionNum_table.Length - 1;actionNum_i >= 0;--actionNum_i)
				{
					int actionNum_key=actionNum_table[actionNum_i];
					if(actionNum_key!=actionNum_freeVal)
					{
						int actionNum_value=actionNum_values[actionNum_i];
						
						stream.writeInt(actionNum_key);
						
						stream.writeInt(actionNum_value);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
	}

	/// <summary>
	/// Shallow copy: specials and actionNum end up as the same objects as in the source. Changes
	/// made through either instance show in both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NpcInteractiveData))
			return;
		
		NpcInteractiveData mData=(NpcInteractiveData)data;
		
		id=mData.id;
		favor=mData.favor;
		specials=mData.specials;
		accFavor=mData.accFavor;
		actionNum=mData.actionNum;
	}

	/// <summary>
	/// Deep copy: ints are assigned, and each collection is refilled into this instance's own
	/// object. A source of another type leaves everything unchanged.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NpcInteractiveData))
			return;
		
		NpcInteractiveData mData=(NpcInteractiveData)data;
		
		id=mData.id;
		favor=mData.favor;
		// A non-null source set is copied key by key, skipping free-value slots. Any earlier
		// contents of this set are cleared first.
		if(mData.specials!=null)
		{
			if(specials!=null)
			{specials.clear();specials.ensureCapacity(mData.specials.size());}else{specials=new IntSet();}
			IntSet specials_tempSet=specials;
			
			if(!mData.specials.isEmpty())
			{
				int specials_freeVal=mData.specials.getFreeValue();
				int[] specials_table=mData.specials.getKeys();
				
				for(int specials_i=specials_table.Length - 1;specials_i >= 0;--specials_i)
				{
					int specials_key=specials_table[specials_i];
					if(specials_key!=specials_freeVal)
					{
						int specials_key2=specials_key;
						specials_tempSet.add(specials_key2);
					}
				}
			}
		}
		else
		{
			// A null source set nulls this one too, and then reports it through nullObjError.
			specials=null;
			nullObjError("specials");
		}
		accFavor=mData.accFavor;
		// A null source map simply nulls this one, with no error, in line with actionNum being
		// optional.
		if(mData.actionNum!=null)
		{
			if(actionNum!=null)
			{actionNum.clear();actionNum.ensureCapacity(mData.actionNum.size());}else{actionNum=new IntIntMap(mData.actionNum.size());}
			IntIntMap actionNum_tempMap=actionNum;
			
			if(!mData.actionNum.isEmpty())
			{
				int actionNum_freeVal=mData.actionNum.getFreeValue();
				int[] actionNum_table=mData.actionNum.getKeys();
				int[] actionNum_values=mData.actionNum.getValues();
				
				for(int actionNum_i=actionNum_table.Length - 1;actionNum_i >= 0;--actionNum_i)
				{
					int actionNum_key=actionNum_table[actionNum_i];
					if(actionNum_key!=actionNum_freeVal)
					{
						int actionNum_value=actionNum_values[actionNum_i];
						
						int actionNum_key2=actionNum_key;
						int actionNum_value2=actionNum_value;
						actionNum_tempMap.put(actionNum_key2,actionNum_value2);
					}
				}
			}
		}
		else
		{
			actionNum=null;
		}
	}

	/// <summary>
	/// Casts without a type check, so the argument must be this class.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		NpcInteractiveData mData=(NpcInteractiveData)data;
		if(id!=mData.id)
			return false;
		if(favor!=mData.favor)
			return false;
		// When both sets are non-null, sizes are compared first. Then every key here must be in
		// the other set. Equal sizes plus containment mean the same members: {1,2} against {1,3}
		// fails on key 2.
		if(mData.specials!=null)
		{
			if(specials==null)
				return false;
			if(specials.size()!=mData.specials.size())
				return false;
			
			IntSet tempSet2=mData.specials;
			
			// An empty set with a matching size needs no key loop.
			if(!specials.isEmpty())
			{
				int mFreeValue=specials.getFreeValue();
				int[] keys=specials.getKeys();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key=keys[i];
					if(key!=mFreeValue)
					{
						if(!tempSet2.contains(key))
							return false;
					}
				}
			}
		}
		else if(specials!=null)
		{
			return false;
		}
		if(accFavor!=mData.accFavor)
			return false;
		// Maps compare by size, then by each key's value and presence in the other map. For
		// example, {4:2} against {4:3} returns false on the value.
		if(mData.actionNum!=null)
		{
			if(actionNum==null)
				return false;
			if(actionNum.size()!=mData.actionNum.size())
				return false;
			
			IntIntMap tempMap2=mData.actionNum;
			
			if(!actionNum.isEmpty())
			{
				int mFreeValue=actionNum.getFreeValue();
				int[] keys=actionNum.getKeys();
				int[] values=actionNum.getValues();
				int val;
				int val2;
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key=keys[i];
					if(key!=mFreeValue)
					{
						val=values[i];
						val2=tempMap2.get(key);
						
						if(val2!=val || !tempMap2.contains(key))
							return false;
					}
				}
			}
		}
		else if(actionNum!=null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Prints one name:value line per field. Collections are printed as a type tag with the size in
	/// parentheses, then one entry per line between braces, or as "=null".
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("favor");
		writer.sb.Append(':');
		writer.sb.Append(favor);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("specials");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(specials!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(specials.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!specials.isEmpty())
			{
				int specials_freeVal=specials.getFreeValue();
				int[] specials_table=specials.getKeys();
				for(int specials_i=specials_table.Length - 1;specials_i >= 0;--specials_i)
				{
					int specials_key=specials_table[specials_i];
					if(specials_key!=specials_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(specials_key);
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
		
		// Ends the collection's line before the next field; the printed field order matches the
		// stream order.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("accFavor");
		writer.sb.Append(':');
		writer.sb.Append(accFavor);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("actionNum");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(actionNum!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(actionNum.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!actionNum.isEmpty())
			{
				int actionNum_freeVal=actionNum.getFreeValue();
				int[] actionNum_table=actionNum.getKeys();
				int[] actionNum_values=actionNum.getValues();
				for(int actionNum_i=actionNum_table.Length - 1;actionNum_i >= 0;--actionNum_i)
				{
					int actionNum_key=actionNum_table[actionNum_i];
					if(actionNum_key!=actionNum_freeVal)
					{
						int actionNum_value=actionNum_values[actionNum_i];
						writer.writeTabs();
						writer.sb.Append(actionNum_key);
						writer.sb.Append(':');
						writer.sb.Append(actionNum_value);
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
		// Only specials gets a fresh set. actionNum stays null, which the null-flag logic treats
		// as a valid state.
		specials=new IntSet();
	}

	/// <summary>
	/// Release nulls both collections, so a pooled instance needs initDefault or a read before
	/// specials can be written again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		favor=0;
		specials=null;
		accFavor=0;
		actionNum=null;
	}
}
