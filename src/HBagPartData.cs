/*
 * Holds five int-to-int counter maps on top of the single-bag part data and moves them between
 * memory, a byte stream, another instance and a text dump. Each read, write, copy, equality and
 * text method first delegates to the base class and then handles the five maps in one fixed order:
 * exchangeMap, toolUseTimesMap, todayToolUseTimesMap, itemRemoveTimesMap, todayItemRemoveTimesMap.
 * In the stream, each map is an entry count followed by that many key/value int pairs, and nothing
 * else marks where one map ends, so readers and writers must keep the same order and layout. The
 * full variants wrap the maps in an object block and the simple variants do not, so a stream must
 * be read by the variant that wrote it. initDefault gives each map an empty instance, and
 * toRelease drops all five references.
 */
using ShineEngine;

/// <summary>
/// Adds the five counter maps to SingleBagPartData; every override below calls its base version
/// first, so base fields always come before these maps in a stream, in a copy and in the text dump.
/// </summary>
public class HBagPartData:SingleBagPartData
{
	/// <summary>
	/// 兑换次数字典(key:exchangeID)
	/// </summary>
	public IntIntMap exchangeMap;
	/// <summary>
	/// 道具使用次数map(total)
	/// </summary>
	public IntIntMap toolUseTimesMap;
	/// <summary>
	/// 道具使用次数(当天值)
	/// </summary>
	public IntIntMap todayToolUseTimesMap;
	/// <summary>
	/// 道具删除次数map(total)
	/// </summary>
	public IntIntMap itemRemoveTimesMap;
	/// <summary>
	/// 道具删除次数(当天)
	/// </summary>
	public IntIntMap todayItemRemoveTimesMap;
	/** 数据类型ID */
	public const int dataID=13117;
	/** 构造 */
	public HBagPartData()
	{
		// Stores the constant in the base class's id field, so every instance reports the same
		// data type id from construction on.
		_dataID=dataID;
	}
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		// Returns a fixed literal, so the reported name stays the same even if the class is
		// renamed.
		return "HBagPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields are read first because toWriteBytesFull writes them first; swapping the
		// order would misread every following int.
		base.toReadBytesFull(stream);
		
		// Opens the object block that toWriteBytesFull wrapped around the maps; the returned
		// length is kept for endReadObj after the fifth map.
		int _objLen=stream.startReadObj();
		
		int mapLen;
		
		// First map's entry count; a count of 0 still clears any existing map, so the map ends up
		// empty rather than keeping old entries.
		mapLen=stream.readLen();
		
		// A map that is already there is emptied and grown to hold mapLen entries, so the object
		// keeps its own map instances; a null field, as after toRelease, gets a new map sized for
		// mapLen.
		if(exchangeMap!=null)
		{
			exchangeMap.clear();
			exchangeMap.ensureCapacity(mapLen);
		}
		else
		{
			exchangeMap=new IntIntMap(mapLen);
		}
		
		IntIntMap exchangeMapT=exchangeMap;
		int key98;
		int val99;
		
		// Counts down from mapLen-1 to 0, so it runs exactly mapLen times; for mapLen 2 it reads
		// key, value, key, value, four ints in all.
		for(int mapLen100=mapLen - 1;mapLen100 >= 0;--mapLen100)
		{
			key98=stream.readInt();
			val99=stream.readInt();
			
			exchangeMapT.put(key98,val99);
		}
		
		
		// Second map, toolUseTimesMap, with the same count-then-pairs layout and the same
		// reuse-or-allocate rule.
		mapLen=stream.readLen();
		
		if(toolUseTimesMap!=null)
		{
			toolUseTimesMap.clear();
			toolUseTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			toolUseTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap toolUseTimesMapT=toolUseTimesMap;
		int key101;
		int val102;
		
		for(int mapLen103=mapLen - 1;mapLen103 >= 0;--mapLen103)
		{
			key101=stream.readInt();
			val102=stream.readInt();
			
			toolUseTimesMapT.put(key101,val102);
		}
		
		
		// Third map, todayToolUseTimesMap, read exactly like the two before it.
		mapLen=stream.readLen();
		
		if(todayToolUseTimesMap!=null)
		{
			todayToolUseTimesMap.clear();
			todayToolUseTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			todayToolUseTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap todayToolUseTimesMapT=todayToolUseTimesMap;
		int key104;
		int val105;
		
		for(int mapLen106=mapLen - 1;mapLen106 >= 0;--mapLen106)
		{
			key104=stream.readInt();
			val105=stream.readInt();
			
			todayToolUseTimesMapT.put(key104,val105);
		}
		
		
		// Fourth map, itemRemoveTimesMap; its position in the sequence must match the writer.
		mapLen=stream.readLen();
		
		if(itemRemoveTimesMap!=null)
		{
			itemRemoveTimesMap.clear();
			itemRemoveTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			itemRemoveTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap itemRemoveTimesMapT=itemRemoveTimesMap;
		int key107;
		int val108;
		
		for(int mapLen109=mapLen - 1;mapLen109 >= 0;--mapLen109)
		{
			key107=stream.readInt();
			val108=stream.readInt();
			
			itemRemoveTimesMapT.put(key107,val108);
		}
		
		
		// Fifth and last map, todayItemRemoveTimesMap.
		mapLen=stream.readLen();
		
		if(todayItemRemoveTimesMap!=null)
		{
			todayItemRemoveTimesMap.clear();
			todayItemRemoveTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			todayItemRemoveTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap todayItemRemoveTimesMapT=todayItemRemoveTimesMap;
		int key110;
		int val111;
		
		for(int mapLen112=mapLen - 1;mapLen112 >= 0;--mapLen112)
		{
			key110=stream.readInt();
			val111=stream.readInt();
			
			todayItemRemoveTimesMapT.put(key110,val111);
		}
		
		
		// Closes the block opened by startReadObj, using the length saved there.
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Base data goes first, then the five maps in the order toReadBytesFull reads them.
		base.toWriteBytesFull(stream);
		// pos marks the start of the object block, and endWriteObj(pos) at the end closes it.
		int pos=stream.startWriteObj();
		
		if(exchangeMap!=null)
		{
			// The count goes out before the entries, and the reader loops exactly that many times,
			// so the slots not skipped as free below must add up to exactly size() pairs.
			stream.writeLen(exchangeMap.size());
			
			// An empty map writes only its count of 0 and no pairs.
			if(!exchangeMap.isEmpty())
			{
				// Slots whose key equals the free value are unused and are skipped; keys and
				// values are parallel arrays, so values[i] belongs to keys[i].
				int freeVal=exchangeMap.getFreeValue();
				int[] keys=exchangeMap.getKeys();
				int[] values=exchangeMap.getValues();
				
				// Walks the slot arrays from the last index down, so pairs come out in reversed
				// slot order, not key order; a map holding 5:2 and 9:1 writes 2 and then those two
				// pairs in whatever order their slots fall.
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key98=keys[i];
					
					if(key98!=freeVal)
					{
						int val99=values[i];
						
						stream.writeInt(key98);
						
						stream.writeInt(val99);
					}
				}
			}
		}
		else
		{
			// A null map is handed to nullObjError, and nothing for it, not even a count, is
			// written to the stream.
			nullObjError("exchangeMap");
		}
		
		if(toolUseTimesMap!=null)
		{
			// toolUseTimesMap uses the same count-then-pairs layout as exchangeMap.
			stream.writeLen(toolUseTimesMap.size());
			
			if(!toolUseTimesMap.isEmpty())
			{
				int freeVal=toolUseTimesMap.getFreeValue();
				int[] keys=toolUseTimesMap.getKeys();
				int[] values=toolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key101=keys[i];
					
					if(key101!=freeVal)
					{
						int val102=values[i];
						
						stream.writeInt(key101);
						
						stream.writeInt(val102);
					}
				}
			}
		}
		else
		{
			nullObjError("toolUseTimesMap");
		}
		
		if(todayToolUseTimesMap!=null)
		{
			// todayToolUseTimesMap, third in the sequence.
			stream.writeLen(todayToolUseTimesMap.size());
			
			if(!todayToolUseTimesMap.isEmpty())
			{
				int freeVal=todayToolUseTimesMap.getFreeValue();
				int[] keys=todayToolUseTimesMap.getKeys();
				int[] values=todayToolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key104=keys[i];
					
					if(key104!=freeVal)
					{
						int val105=values[i];
						
						stream.writeInt(key104);
						
						stream.writeInt(val105);
					}
				}
			}
		}
		else
		{
			nullObjError("todayToolUseTimesMap");
		}
		
		if(itemRemoveTimesMap!=null)
		{
			// itemRemoveTimesMap, fourth in the sequence.
			stream.writeLen(itemRemoveTimesMap.size());
			
			if(!itemRemoveTimesMap.isEmpty())
			{
				int freeVal=itemRemoveTimesMap.getFreeValue();
				int[] keys=itemRemoveTimesMap.getKeys();
				int[] values=itemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key107=keys[i];
					
					if(key107!=freeVal)
					{
						int val108=values[i];
						
						stream.writeInt(key107);
						
						stream.writeInt(val108);
					}
				}
			}
		}
		else
		{
			nullObjError("itemRemoveTimesMap");
		}
		
		if(todayItemRemoveTimesMap!=null)
		{
			// todayItemRemoveTimesMap, last in the sequence.
			stream.writeLen(todayItemRemoveTimesMap.size());
			
			if(!todayItemRemoveTimesMap.isEmpty())
			{
				int freeVal=todayItemRemoveTimesMap.getFreeValue();
				int[] keys=todayItemRemoveTimesMap.getKeys();
				int[] values=todayItemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key110=keys[i];
					
					if(key110!=freeVal)
					{
						int val111=values[i];
						
						stream.writeInt(key110);
						
						stream.writeInt(val111);
					}
				}
			}
		}
		else
		{
			nullObjError("todayItemRemoveTimesMap");
		}
		
		// Ends the block started at pos, matching endReadObj in toReadBytesFull.
		stream.endWriteObj(pos);
	}
	
	/// <summary>
	/// Reads the same five maps in the same order as toReadBytesFull, but with no object block
	/// around them, so it pairs only with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		int mapLen;
		
		// Entry count for exchangeMap; as in the full reader, 0 leaves an existing map cleared.
		mapLen=stream.readLen();
		
		// Reuses an existing map after clearing it; allocates one sized to mapLen only when the
		// field is null.
		if(exchangeMap!=null)
		{
			exchangeMap.clear();
			exchangeMap.ensureCapacity(mapLen);
		}
		else
		{
			exchangeMap=new IntIntMap(mapLen);
		}
		
		IntIntMap exchangeMapT=exchangeMap;
		int key98;
		int val99;
		
		// Reads exactly mapLen key/value pairs, key first.
		for(int mapLen100=mapLen - 1;mapLen100 >= 0;--mapLen100)
		{
			key98=stream.readInt();
			val99=stream.readInt();
			
			exchangeMapT.put(key98,val99);
		}
		
		
		// toolUseTimesMap follows directly, with no separator between maps.
		mapLen=stream.readLen();
		
		if(toolUseTimesMap!=null)
		{
			toolUseTimesMap.clear();
			toolUseTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			toolUseTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap toolUseTimesMapT=toolUseTimesMap;
		int key101;
		int val102;
		
		for(int mapLen103=mapLen - 1;mapLen103 >= 0;--mapLen103)
		{
			key101=stream.readInt();
			val102=stream.readInt();
			
			toolUseTimesMapT.put(key101,val102);
		}
		
		
		// todayToolUseTimesMap, third.
		mapLen=stream.readLen();
		
		if(todayToolUseTimesMap!=null)
		{
			todayToolUseTimesMap.clear();
			todayToolUseTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			todayToolUseTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap todayToolUseTimesMapT=todayToolUseTimesMap;
		int key104;
		int val105;
		
		for(int mapLen106=mapLen - 1;mapLen106 >= 0;--mapLen106)
		{
			key104=stream.readInt();
			val105=stream.readInt();
			
			todayToolUseTimesMapT.put(key104,val105);
		}
		
		
		// itemRemoveTimesMap, fourth.
		mapLen=stream.readLen();
		
		if(itemRemoveTimesMap!=null)
		{
			itemRemoveTimesMap.clear();
			itemRemoveTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			itemRemoveTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap itemRemoveTimesMapT=itemRemoveTimesMap;
		int key107;
		int val108;
		
		for(int mapLen109=mapLen - 1;mapLen109 >= 0;--mapLen109)
		{
			key107=stream.readInt();
			val108=stream.readInt();
			
			itemRemoveTimesMapT.put(key107,val108);
		}
		
		
		// todayItemRemoveTimesMap, fifth; nothing follows it in this method.
		mapLen=stream.readLen();
		
		if(todayItemRemoveTimesMap!=null)
		{
			todayItemRemoveTimesMap.clear();
			todayItemRemoveTimesMap.ensureCapacity(mapLen);
		}
		else
		{
			todayItemRemoveTimesMap=new IntIntMap(mapLen);
		}
		
		IntIntMap todayItemRemoveTimesMapT=todayItemRemoveTimesMap;
		int key110;
		int val111;
		
		for(int mapLen112=mapLen - 1;mapLen112 >= 0;--mapLen112)
		{
			key110=stream.readInt();
			val111=stream.readInt();
			
			todayItemRemoveTimesMapT.put(key110,val111);
		}
		
	}
	
	/// <summary>
	/// Writes the five maps like toWriteBytesFull but without startWriteObj/endWriteObj, matching
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(exchangeMap!=null)
		{
			// Count first, then only the non-free slots, read back by toReadBytesSimple in this
			// order.
			stream.writeLen(exchangeMap.size());
			
			if(!exchangeMap.isEmpty())
			{
				int freeVal=exchangeMap.getFreeValue();
				int[] keys=exchangeMap.getKeys();
				int[] values=exchangeMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key98=keys[i];
					
					if(key98!=freeVal)
					{
						int val99=values[i];
						
						stream.writeInt(key98);
						
						stream.writeInt(val99);
					}
				}
			}
		}
		else
		{
			// A null map is passed to nullObjError and contributes nothing to the stream.
			nullObjError("exchangeMap");
		}
		
		if(toolUseTimesMap!=null)
		{
			// toolUseTimesMap, second, with the same layout.
			stream.writeLen(toolUseTimesMap.size());
			
			if(!toolUseTimesMap.isEmpty())
			{
				int freeVal=toolUseTimesMap.getFreeValue();
				int[] keys=toolUseTimesMap.getKeys();
				int[] values=toolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key101=keys[i];
					
					if(key101!=freeVal)
					{
						int val102=values[i];
						
						stream.writeInt(key101);
						
						stream.writeInt(val102);
					}
				}
			}
		}
		else
		{
			nullObjError("toolUseTimesMap");
		}
		
		if(todayToolUseTimesMap!=null)
		{
			// todayToolUseTimesMap, third.
			stream.writeLen(todayToolUseTimesMap.size());
			
			if(!todayToolUseTimesMap.isEmpty())
			{
				int freeVal=todayToolUseTimesMap.getFreeValue();
				int[] keys=todayToolUseTimesMap.getKeys();
				int[] values=todayToolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key104=keys[i];
					
					if(key104!=freeVal)
					{
						int val105=values[i];
						
						stream.writeInt(key104);
						
						stream.writeInt(val105);
					}
				}
			}
		}
		else
		{
			nullObjError("todayToolUseTimesMap");
		}
		
		if(itemRemoveTimesMap!=null)
		{
			// itemRemoveTimesMap, fourth.
			stream.writeLen(itemRemoveTimesMap.size());
			
			if(!itemRemoveTimesMap.isEmpty())
			{
				int freeVal=itemRemoveTimesMap.getFreeValue();
				int[] keys=itemRemoveTimesMap.getKeys();
				int[] values=itemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key107=keys[i];
					
					if(key107!=freeVal)
					{
						int val108=values[i];
						
						stream.writeInt(key107);
						
						stream.writeInt(val108);
					}
				}
			}
		}
		else
		{
			nullObjError("itemRemoveTimesMap");
		}
		
		if(todayItemRemoveTimesMap!=null)
		{
			// todayItemRemoveTimesMap, fifth.
			stream.writeLen(todayItemRemoveTimesMap.size());
			
			if(!todayItemRemoveTimesMap.isEmpty())
			{
				int freeVal=todayItemRemoveTimesMap.getFreeValue();
				int[] keys=todayItemRemoveTimesMap.getKeys();
				int[] values=todayItemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key110=keys[i];
					
					if(key110!=freeVal)
					{
						int val111=values[i];
						
						stream.writeInt(key110);
						
						stream.writeInt(val111);
					}
				}
			}
		}
		else
		{
			nullObjError("todayItemRemoveTimesMap");
		}
		
	}
	
	/// <summary>
	/// Assigns the other object's map references, so afterwards both objects share the same five
	/// map instances and a change made through one is seen through the other.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		
		base.toShadowCopy(data);
		
		// For data of any other type the base copy still happens, but these five fields are left
		// as they were.
		if(!(data is HBagPartData))
			return;
		
		HBagPartData mData=(HBagPartData)data;
		
		
		exchangeMap=mData.exchangeMap;
		
		
		toolUseTimesMap=mData.toolUseTimesMap;
		
		
		todayToolUseTimesMap=mData.todayToolUseTimesMap;
		
		
		itemRemoveTimesMap=mData.itemRemoveTimesMap;
		
		
		todayItemRemoveTimesMap=mData.todayItemRemoveTimesMap;
	}
	
	/// <summary>
	/// Copies entries into this object's own maps instead of sharing references, so later changes
	/// to data do not reach this object.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		
		base.toCopy(data);
		
		// Data of another type gets only the base copy; the maps stay untouched.
		if(!(data is HBagPartData))
			return;
		
		HBagPartData mData=(HBagPartData)data;
		
		// Only a non-null source map is copied entry by entry; a null one makes this field null
		// too.
		if(mData.exchangeMap!=null)
		{
			// An existing target map is cleared and grown to the source's size before filling, so
			// old entries never survive the copy.
			if(exchangeMap!=null)
			{
				exchangeMap.clear();
				exchangeMap.ensureCapacity(mData.exchangeMap.size());
			}
			else
			{
				exchangeMap=new IntIntMap(mData.exchangeMap.size());
			}
			
			IntIntMap v=exchangeMap;
			
			// An empty source leaves the target cleared and empty.
			if(!mData.exchangeMap.isEmpty())
			{
				int freeVal=mData.exchangeMap.getFreeValue();
				int[] keys=mData.exchangeMap.getKeys();
				int[] values=mData.exchangeMap.getValues();
				
				// Walks the source's slot arrays from the end, skipping free slots, and puts each
				// used key/value pair into the target.
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key98=keys[i];
					
					if(key98!=freeVal)
					{
						int val99=values[i];
						
						int key93=key98;
						int val94=val99;
						
						v.put(key93,val94);
					}
				}
			}
		}
		else
		{
			// Mirrors a null source by nulling this field, then reports it through nullObjError.
			exchangeMap=null;
			nullObjError("exchangeMap");
		}
		
		// toolUseTimesMap follows the same clear-or-allocate-then-fill steps.
		if(mData.toolUseTimesMap!=null)
		{
			if(toolUseTimesMap!=null)
			{
				toolUseTimesMap.clear();
				toolUseTimesMap.ensureCapacity(mData.toolUseTimesMap.size());
			}
			else
			{
				toolUseTimesMap=new IntIntMap(mData.toolUseTimesMap.size());
			}
			
			IntIntMap v=toolUseTimesMap;
			
			if(!mData.toolUseTimesMap.isEmpty())
			{
				int freeVal=mData.toolUseTimesMap.getFreeValue();
				int[] keys=mData.toolUseTimesMap.getKeys();
				int[] values=mData.toolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key101=keys[i];
					
					if(key101!=freeVal)
					{
						int val102=values[i];
						
						int key96=key101;
						int val97=val102;
						
						v.put(key96,val97);
					}
				}
			}
		}
		else
		{
			toolUseTimesMap=null;
			nullObjError("toolUseTimesMap");
		}
		
		// todayToolUseTimesMap, copied the same way.
		if(mData.todayToolUseTimesMap!=null)
		{
			if(todayToolUseTimesMap!=null)
			{
				todayToolUseTimesMap.clear();
				todayToolUseTimesMap.ensureCapacity(mData.todayToolUseTimesMap.size());
			}
			else
			{
				todayToolUseTimesMap=new IntIntMap(mData.todayToolUseTimesMap.size());
			}
			
			IntIntMap v=todayToolUseTimesMap;
			
			if(!mData.todayToolUseTimesMap.isEmpty())
			{
				int freeVal=mData.todayToolUseTimesMap.getFreeValue();
				int[] keys=mData.todayToolUseTimesMap.getKeys();
				int[] values=mData.todayToolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key104=keys[i];
					
					if(key104!=freeVal)
					{
						int val105=values[i];
						
						int key98=key104;
						int val99=val105;
						
						v.put(key98,val99);
					}
				}
			}
		}
		else
		{
			todayToolUseTimesMap=null;
			nullObjError("todayToolUseTimesMap");
		}
		
		// itemRemoveTimesMap, copied the same way.
		if(mData.itemRemoveTimesMap!=null)
		{
			if(itemRemoveTimesMap!=null)
			{
				itemRemoveTimesMap.clear();
				itemRemoveTimesMap.ensureCapacity(mData.itemRemoveTimesMap.size());
			}
			else
			{
				itemRemoveTimesMap=new IntIntMap(mData.itemRemoveTimesMap.size());
			}
			
			IntIntMap v=itemRemoveTimesMap;
			
			if(!mData.itemRemoveTimesMap.isEmpty())
			{
				int freeVal=mData.itemRemoveTimesMap.getFreeValue();
				int[] keys=mData.itemRemoveTimesMap.getKeys();
				int[] values=mData.itemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key107=keys[i];
					
					if(key107!=freeVal)
					{
						int val108=values[i];
						
						int key100=key107;
						int val101=val108;
						
						v.put(key100,val101);
					}
				}
			}
		}
		else
		{
			itemRemoveTimesMap=null;
			nullObjError("itemRemoveTimesMap");
		}
		
		// todayItemRemoveTimesMap, copied the same way.
		if(mData.todayItemRemoveTimesMap!=null)
		{
			if(todayItemRemoveTimesMap!=null)
			{
				todayItemRemoveTimesMap.clear();
				todayItemRemoveTimesMap.ensureCapacity(mData.todayItemRemoveTimesMap.size());
			}
			else
			{
				todayItemRemoveTimesMap=new IntIntMap(mData.todayItemRemoveTimesMap.size());
			}
			
			IntIntMap v=todayItemRemoveTimesMap;
			
			if(!mData.todayItemRemoveTimesMap.isEmpty())
			{
				int freeVal=mData.todayItemRemoveTimesMap.getFreeValue();
				int[] keys=mData.todayItemRemoveTimesMap.getKeys();
				int[] values=mData.todayItemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key110=keys[i];
					
					if(key110!=freeVal)
					{
						int val111=values[i];
						
						int key102=key110;
						int val103=val111;
						
						v.put(key102,val103);
					}
				}
			}
		}
		else
		{
			todayItemRemoveTimesMap=null;
			nullObjError("todayItemRemoveTimesMap");
		}
		
	}
	
	/// <summary>
	/// Returns true only if the base data matches and each of the five maps matches the other
	/// object's map in null-ness, size and every key/value pair; it returns false at the first
	/// difference.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// Assumes data is an HBagPartData; a cast of any other type throws InvalidCastException.
		HBagPartData mData=(HBagPartData)data;
		
		// When both maps are null, the maps count as equal; when only one is null, the method
		// returns false.
		if(mData.exchangeMap!=null)
		{
			if(exchangeMap==null)
				return false;
			
			// Checking size first means that finding every entry of this map in the other proves
			// both hold the same pairs; for example, {1:3} and {1:3, 2:0} fail here.
			if(exchangeMap.size()!=mData.exchangeMap.size())
				return false;
			
			IntIntMap otherMapT=mData.exchangeMap;
			
			if(!exchangeMap.isEmpty())
			{
				int freeVal=exchangeMap.getFreeValue();
				int[] keys=exchangeMap.getKeys();
				int[] values=exchangeMap.getValues();
				
				// Skips free slots and tests each used entry of this map against the other map.
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key98=keys[i];
					
					if(key98!=freeVal)
					{
						int val99=values[i];
						
						// contains catches a key the other map lacks even when get returns a value
						// equal to this entry's value.
						if(val99!=otherMapT.get(key98) || !otherMapT.contains(key98))
						{
							return false;
						}
					}
				}
			}
		}
		else if(exchangeMap!=null)
		{
			return false;
		}
		
		// Same null, size and entry checks for toolUseTimesMap.
		if(mData.toolUseTimesMap!=null)
		{
			if(toolUseTimesMap==null)
				return false;
			
			if(toolUseTimesMap.size()!=mData.toolUseTimesMap.size())
				return false;
			
			IntIntMap otherMapT=mData.toolUseTimesMap;
			
			if(!toolUseTimesMap.isEmpty())
			{
				int freeVal=toolUseTimesMap.getFreeValue();
				int[] keys=toolUseTimesMap.getKeys();
				int[] values=toolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key101=keys[i];
					
					if(key101!=freeVal)
					{
						int val102=values[i];
						
						if(val102!=otherMapT.get(key101) || !otherMapT.contains(key101))
						{
							return false;
						}
					}
				}
			}
		}
		else if(toolUseTimesMap!=null)
		{
			return false;
		}
		
		// Same checks for todayToolUseTimesMap.
		if(mData.todayToolUseTimesMap!=null)
		{
			if(todayToolUseTimesMap==null)
				return false;
			
			if(todayToolUseTimesMap.size()!=mData.todayToolUseTimesMap.size())
				return false;
			
			IntIntMap otherMapT=mData.todayToolUseTimesMap;
			
			if(!todayToolUseTimesMap.isEmpty())
			{
				int freeVal=todayToolUseTimesMap.getFreeValue();
				int[] keys=todayToolUseTimesMap.getKeys();
				int[] values=todayToolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key104=keys[i];
					
					if(key104!=freeVal)
					{
						int val105=values[i];
						
						if(val105!=otherMapT.get(key104) || !otherMapT.contains(key104))
						{
							return false;
						}
					}
				}
			}
		}
		else if(todayToolUseTimesMap!=null)
		{
			return false;
		}
		
		// Same checks for itemRemoveTimesMap.
		if(mData.itemRemoveTimesMap!=null)
		{
			if(itemRemoveTimesMap==null)
				return false;
			
			if(itemRemoveTimesMap.size()!=mData.itemRemoveTimesMap.size())
				return false;
			
			IntIntMap otherMapT=mData.itemRemoveTimesMap;
			
			if(!itemRemoveTimesMap.isEmpty())
			{
				int freeVal=itemRemoveTimesMap.getFreeValue();
				int[] keys=itemRemoveTimesMap.getKeys();
				int[] values=itemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key107=keys[i];
					
					if(key107!=freeVal)
					{
						int val108=values[i];
						
						if(val108!=otherMapT.get(key107) || !otherMapT.contains(key107))
						{
							return false;
						}
					}
				}
			}
		}
		else if(itemRemoveTimesMap!=null)
		{
			return false;
		}
		
		// Same checks for todayItemRemoveTimesMap.
		if(mData.todayItemRemoveTimesMap!=null)
		{
			if(todayItemRemoveTimesMap==null)
				return false;
			
			if(todayItemRemoveTimesMap.size()!=mData.todayItemRemoveTimesMap.size())
				return false;
			
			IntIntMap otherMapT=mData.todayItemRemoveTimesMap;
			
			if(!todayItemRemoveTimesMap.isEmpty())
			{
				int freeVal=todayItemRemoveTimesMap.getFreeValue();
				int[] keys=todayItemRemoveTimesMap.getKeys();
				int[] values=todayItemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key110=keys[i];
					
					if(key110!=freeVal)
					{
						int val111=values[i];
						
						if(val111!=otherMapT.get(key110) || !otherMapT.contains(key110))
						{
							return false;
						}
					}
				}
			}
		}
		else if(todayItemRemoveTimesMap!=null)
		{
			return false;
		}
		
		// Reached only when all five maps passed every check.
		return true;
	}
	
	/// <summary>
	/// Appends a readable dump after the base fields: for each map a line
	/// "name:Map&lt;int,int&gt;(size)", then a braced block with one "key:value" line per entry, or
	/// "name:Map&lt;int,int&gt;=null" when the map is null; a map holding 5:2 prints "(1)" and then
	/// the line "5:2" inside the braces.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("exchangeMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		// The size in parentheses and the braces appear only for a non-null map.
		if(exchangeMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(exchangeMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!exchangeMap.isEmpty())
			{
				int key98;
				int val99;
				int freeVal=exchangeMap.getFreeValue();
				int[] keys=exchangeMap.getKeys();
				int[] values=exchangeMap.getValues();
				
				// Entries are listed in reversed slot order, the same order the byte writers use,
				// with free slots left out.
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					key98=keys[i];
					
					if(key98!=freeVal)
					{
						val99=values[i];
						
						writer.writeTabs();
						writer.sb.Append(key98);
						writer.sb.Append(':');
						writer.sb.Append(val99);
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null map gets "=null" in place of the size and block.
			writer.sb.Append("=null");
		}
		
		// Ends the exchangeMap line or block so the next map starts on a fresh line.
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("toolUseTimesMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		// toolUseTimesMap, printed in the same format.
		if(toolUseTimesMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(toolUseTimesMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!toolUseTimesMap.isEmpty())
			{
				int key101;
				int val102;
				int freeVal=toolUseTimesMap.getFreeValue();
				int[] keys=toolUseTimesMap.getKeys();
				int[] values=toolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					key101=keys[i];
					
					if(key101!=freeVal)
					{
						val102=values[i];
						
						writer.writeTabs();
						writer.sb.Append(key101);
						writer.sb.Append(':');
						writer.sb.Append(val102);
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
		writer.sb.Append("todayToolUseTimesMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		// todayToolUseTimesMap, printed in the same format.
		if(todayToolUseTimesMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(todayToolUseTimesMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!todayToolUseTimesMap.isEmpty())
			{
				int key104;
				int val105;
				int freeVal=todayToolUseTimesMap.getFreeValue();
				int[] keys=todayToolUseTimesMap.getKeys();
				int[] values=todayToolUseTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					key104=keys[i];
					
					if(key104!=freeVal)
					{
						val105=values[i];
						
						writer.writeTabs();
						writer.sb.Append(key104);
						writer.sb.Append(':');
						writer.sb.Append(val105);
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
		writer.sb.Append("itemRemoveTimesMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		// itemRemoveTimesMap, printed in the same format.
		if(itemRemoveTimesMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(itemRemoveTimesMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!itemRemoveTimesMap.isEmpty())
			{
				int key107;
				int val108;
				int freeVal=itemRemoveTimesMap.getFreeValue();
				int[] keys=itemRemoveTimesMap.getKeys();
				int[] values=itemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					key107=keys[i];
					
					if(key107!=freeVal)
					{
						val108=values[i];
						
						writer.writeTabs();
						writer.sb.Append(key107);
						writer.sb.Append(':');
						writer.sb.Append(val108);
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
		writer.sb.Append("todayItemRemoveTimesMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		// todayItemRemoveTimesMap, printed in the same format.
		if(todayItemRemoveTimesMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(todayItemRemoveTimesMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!todayItemRemoveTimesMap.isEmpty())
			{
				int key110;
				int val111;
				int freeVal=todayItemRemoveTimesMap.getFreeValue();
				int[] keys=todayItemRemoveTimesMap.getKeys();
				int[] values=todayItemRemoveTimesMap.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					key110=keys[i];
					
					if(key110!=freeVal)
					{
						val111=values[i];
						
						writer.writeTabs();
						writer.sb.Append(key110);
						writer.sb.Append(':');
						writer.sb.Append(val111);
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
		
		// Ends the last map's output with a line break, like the other four.
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives all five maps new empty instances after the base defaults, so the write and copy paths
	/// find non-null maps and do not reach nullObjError.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		exchangeMap = new IntIntMap();
		toolUseTimesMap = new IntIntMap();
		todayToolUseTimesMap = new IntIntMap();
		itemRemoveTimesMap = new IntIntMap();
		todayItemRemoveTimesMap = new IntIntMap();
	}
	
	/// <summary>
	/// Drops the five map references after the base release; a later read then allocates fresh maps
	/// through its null branch instead of reusing old ones.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		exchangeMap=null;
		
		toolUseTimesMap=null;
		
		todayToolUseTimesMap=null;
		
		itemRemoveTimesMap=null;
		
		todayItemRemoveTimesMap=null;
	}
}
