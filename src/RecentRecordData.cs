/*
 * Holds two maps keyed by int, one with int values and one with float values, and moves them in
 * and out of byte streams, copies, compares and prints them. Both readers and both writers handle
 * typeIntMap first and typeFloatMap second; the full variants bracket the fields with
 * startReadObj/endReadObj or startWriteObj/endWriteObj, and the simple variants omit that pair.
 * Each map goes out as a length followed by that many key/value pairs. Readers and toCopy clear
 * and refill any map already held instead of replacing it. initDefault supplies empty maps, and
 * toRelease drops both references to null.
 */
using ShineEngine;

/// <summary>
/// 近期记录(TemporaryData)
/// </summary>
public class RecentRecordData:BaseData
{
	/// <summary>
	/// (key:type int:))
	/// </summary>
	public IntObjectMap<float> typeFloatMap;
	/// <summary>
	/// (key:type value:int))
	/// </summary>
	public IntIntMap typeIntMap;
	
	/// <summary>
	/// Type identifier that the constructor stores in _dataID; among the classes in this document
	/// each has its own value (6354, 6266, 6359, 6172, 6208, 6391).
	/// </summary>
	public const int dataID=6354;
	
	public RecentRecordData()
	{
		// Set on every construction, so each instance carries the class identifier before any read
		// or write.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		// Returned as a literal rather than derived from the type, so renaming the class means
		// editing this string too.
		return "RecentRecordData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is handed back to endReadObj at the end, so every field
		// read of the full form must sit between these two calls.
		int _off_=stream.startReadObj();
		int len;
		//typeIntMap
		len=stream.readLen();
		
		// A map that already exists is cleared and refilled in place, so any other object holding
		// the same map reference (for example after toShadowCopy) sees the newly read contents.
		if(typeIntMap!=null)
		{
			typeIntMap.clear();
			typeIntMap.ensureCapacity(len);
		}
		else
		{
			typeIntMap=new IntIntMap(len);
		}
		
		IntIntMap typeIntMapT=typeIntMap;
		
		// The index only counts down len times; it is never used as a key, so the pairs land in
		// the map in stream order. With len 0 the loop is skipped and the map is left empty but
		// not null.
		for(int typeIntMapI=len-1;typeIntMapI>=0;--typeIntMapI)
		{
			int typeIntMapK;
			int typeIntMapV;
			
			typeIntMapK=stream.readInt();
			typeIntMapV=stream.readInt();
			
			typeIntMapT.put(typeIntMapK,typeIntMapV);
		}
		//typeFloatMap
		len=stream.readLen();
		
		if(typeFloatMap!=null)
		{
			typeFloatMap.clear();
			typeFloatMap.ensureCapacity(len);
		}
		else
		{
			typeFloatMap=new IntObjectMap<float>(len);
		}
		
		IntObjectMap<float> typeFloatMapT=typeFloatMap;
		
		// Each float-map pair is an int key followed by a float value, matching the order writeInt
		// then writeFloat in the writers.
		for(int typeFloatMapI=len-1;typeFloatMapI>=0;--typeFloatMapI)
		{
			int typeFloatMapK;
			float typeFloatMapV;
			
			typeFloatMapK=stream.readInt();
			typeFloatMapV=stream.readFloat();
			
			typeFloatMapT.put(typeFloatMapK,typeFloatMapV);
		}
		
		// Closes the bracket opened by startReadObj using the saved offset.
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the object bracket whose offset endWriteObj closes after both maps are written.
		int _off_=stream.startWriteObj();
		//typeIntMap
		
		if(typeIntMap!=null)
		{
			// The length written is size(), and the reader reads exactly that many pairs, so the
			// loop below must emit one pair for each stored entry.
			stream.writeLen(typeIntMap.size());
			
			if(!typeIntMap.isEmpty())
			{
				// The key arrays are backing storage with empty slots; a slot whose key equals
				// getFreeValue() is unused and is skipped, so only stored entries are written.
				int typeIntMapFreeVal=typeIntMap.getFreeValue();
				int[] typeIntMapKeys=typeIntMap.getKeys();
				int[] typeIntMapValues=typeIntMap.getValues();
				int typeIntMapK;
				int typeIntMapV;
				
				// Walks the backing array from its last slot down, so pairs come out in slot
				// order, not key or insertion order. Example: entries 3→10 and 7→20 produce length
				// 2 then four ints, their pair order depending on which slots hold 3 and 7.
				for(int typeIntMapI=typeIntMapKeys.Length-1;typeIntMapI>=0;--typeIntMapI)
				{
					if((typeIntMapK=typeIntMapKeys[typeIntMapI])!=typeIntMapFreeVal)
					{
						typeIntMapV=typeIntMapValues[typeIntMapI];
						
						stream.writeInt(typeIntMapK);
						stream.writeInt(typeIntMapV);
					}
				}
			}
		}
		else
		{
			// For a null map nothing at all is written for this field, not even a length;
			// nullObjError receives the field name.
			nullObjError("typeIntMap");
		}
		//typeFloatMap
		
		if(typeFloatMap!=null)
		{
			stream.writeLen(typeFloatMap.size());
			
			if(!typeFloatMap.isEmpty())
			{
				int typeFloatMapFreeVal=typeFloatMap.getFreeValue();
				int[] typeFloatMapKeys=typeFloatMap.getKeys();
				float[] typeFloatMapValues=typeFloatMap.getValues();
				int typeFloatMapK;
				float typeFloatMapV;
				
				for(int typeFloatMapI=typeFloatMapKeys.Length-1;typeFloatMapI>=0;--typeFloatMapI)
				{
					if((typeFloatMapK=typeFloatMapKeys[typeFloatMapI])!=typeFloatMapFreeVal)
					{
						typeFloatMapV=typeFloatMapValues[typeFloatMapI];
						
						stream.writeInt(typeFloatMapK);
						stream.writeFloat(typeFloatMapV);
					}
				}
			}
		}
		else
		{
			nullObjError("typeFloatMap");
		}
		
		// Closes the full-form bracket; any field added later must be written before this call and
		// read before endReadObj in the reader.
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order and per-map logic as toReadBytesFull, but with no
		// startReadObj/endReadObj pair around it.
		int len;
		//typeIntMap
		len=stream.readLen();
		
		if(typeIntMap!=null)
		{
			typeIntMap.clear();
			typeIntMap.ensureCapacity(len);
		}
		else
		{
			typeIntMap=new IntIntMap(len);
		}
		
		IntIntMap typeIntMapT=typeIntMap;
		
		for(int typeIntMapI=len-1;typeIntMapI>=0;--typeIntMapI)
		{
			int typeIntMapK;
			int typeIntMapV;
			
			typeIntMapK=stream.readInt();
			typeIntMapV=stream.readInt();
			
			typeIntMapT.put(typeIntMapK,typeIntMapV);
		}
		//typeFloatMap
		len=stream.readLen();
		
		if(typeFloatMap!=null)
		{
			typeFloatMap.clear();
			typeFloatMap.ensureCapacity(len);
		}
		else
		{
			typeFloatMap=new IntObjectMap<float>(len);
		}
		
		IntObjectMap<float> typeFloatMapT=typeFloatMap;
		
		for(int typeFloatMapI=len-1;typeFloatMapI>=0;--typeFloatMapI)
		{
			int typeFloatMapK;
			float typeFloatMapV;
			
			typeFloatMapK=stream.readInt();
			typeFloatMapV=stream.readFloat();
			
			typeFloatMapT.put(typeFloatMapK,typeFloatMapV);
		}
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		//typeIntMap
		
		if(typeIntMap!=null)
		{
			// Identical to the full writer except that no object bracket is written; it must stay
			// in step with toReadBytesSimple field by field.
			stream.writeLen(typeIntMap.size());
			
			if(!typeIntMap.isEmpty())
			{
				int typeIntMapFreeVal=typeIntMap.getFreeValue();
				int[] typeIntMapKeys=typeIntMap.getKeys();
				int[] typeIntMapValues=typeIntMap.getValues();
				int typeIntMapK;
				int typeIntMapV;
				
				for(int typeIntMapI=typeIntMapKeys.Length-1;typeIntMapI>=0;--typeIntMapI)
				{
					if((typeIntMapK=typeIntMapKeys[typeIntMapI])!=typeIntMapFreeVal)
					{
						typeIntMapV=typeIntMapValues[typeIntMapI];
						
						stream.writeInt(typeIntMapK);
						stream.writeInt(typeIntMapV);
					}
				}
			}
		}
		else
		{
			nullObjError("typeIntMap");
		}
		//typeFloatMap
		
		if(typeFloatMap!=null)
		{
			stream.writeLen(typeFloatMap.size());
			
			if(!typeFloatMap.isEmpty())
			{
				int typeFloatMapFreeVal=typeFloatMap.getFreeValue();
				int[] typeFloatMapKeys=typeFloatMap.getKeys();
				float[] typeFloatMapValues=typeFloatMap.getValues();
				int typeFloatMapK;
				float typeFloatMapV;
				
				for(int typeFloatMapI=typeFloatMapKeys.Length-1;typeFloatMapI>=0;--typeFloatMapI)
				{
					if((typeFloatMapK=typeFloatMapKeys[typeFloatMapI])!=typeFloatMapFreeVal)
					{
						typeFloatMapV=typeFloatMapValues[typeFloatMapI];
						
						stream.writeInt(typeFloatMapK);
						stream.writeFloat(typeFloatMapV);
					}
				}
			}
		}
		else
		{
			nullObjError("typeFloatMap");
		}
		
	}
	
	/// <summary>
	/// Assigns the other object's map references directly, so afterwards both objects share the
	/// same two map instances and a change through one shows in the other.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is RecentRecordData))
			return;
			
		RecentRecordData dataT=(RecentRecordData)data;
		
		typeIntMap=dataT.typeIntMap;
		typeFloatMap=dataT.typeFloatMap;
	}
	
	/// <summary>
	/// 复制数据(to)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// A source of any other type makes the copy a silent no-op, leaving this object's maps
		// unchanged.
		if(!(data is RecentRecordData))
			return;
			
		RecentRecordData dataT=(RecentRecordData)data;
		//typeIntMap
		
		if(dataT.typeIntMap!=null)
		{
			// Reuses this object's own map when present, sized to the source count; unlike
			// toShadowCopy, the entries are copied, so the two objects end up with separate maps.
			if(typeIntMap!=null)
			{
				typeIntMap.clear();
				typeIntMap.ensureCapacity(dataT.typeIntMap.size());
			}
			else
			{
				typeIntMap=new IntIntMap(dataT.typeIntMap.size());
			}
			
			IntIntMap typeIntMapT=typeIntMap;
			
			if(!dataT.typeIntMap.isEmpty())
			{
				// Copies only occupied slots of the source, skipping those whose key equals the
				// source's free value.
				int typeIntMapFreeVal=dataT.typeIntMap.getFreeValue();
				int[] typeIntMapKeys=dataT.typeIntMap.getKeys();
				int[] typeIntMapValues=dataT.typeIntMap.getValues();
				int typeIntMapK;
				int typeIntMapV;
				
				for(int typeIntMapI=typeIntMapKeys.Length-1;typeIntMapI>=0;--typeIntMapI)
				{
					if((typeIntMapK=typeIntMapKeys[typeIntMapI])!=typeIntMapFreeVal)
					{
						typeIntMapV=typeIntMapValues[typeIntMapI];
						
						typeIntMapT.put(typeIntMapK,typeIntMapV);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well before nullObjError is reported with
			// the field name.
			typeIntMap=null;
			
			nullObjError("typeIntMap");
		}
		//typeFloatMap
		
		if(dataT.typeFloatMap!=null)
		{
			if(typeFloatMap!=null)
			{
				typeFloatMap.clear();
				typeFloatMap.ensureCapacity(dataT.typeFloatMap.size());
			}
			else
			{
				typeFloatMap=new IntObjectMap<float>(dataT.typeFloatMap.size());
			}
			
			IntObjectMap<float> typeFloatMapT=typeFloatMap;
			
			if(!dataT.typeFloatMap.isEmpty())
			{
				int typeFloatMapFreeVal=dataT.typeFloatMap.getFreeValue();
				int[] typeFloatMapKeys=dataT.typeFloatMap.getKeys();
				float[] typeFloatMapValues=dataT.typeFloatMap.getValues();
				int typeFloatMapK;
				float typeFloatMapV;
				
				for(int typeFloatMapI=typeFloatMapKeys.Length-1;typeFloatMapI>=0;--typeFloatMapI)
				{
					if((typeFloatMapK=typeFloatMapKeys[typeFloatMapI])!=typeFloatMapFreeVal)
					{
						typeFloatMapV=typeFloatMapValues[typeFloatMapI];
						
						typeFloatMapT.put(typeFloatMapK,typeFloatMapV);
					}
				}
			}
		}
		else
		{
			typeFloatMap=null;
			
			nullObjError("typeFloatMap");
		}
		
	}
	
	/// <summary>
	/// 是否数据相同(to)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast requires data to be a RecentRecordData; no type test precedes it as in the copy
		// methods.
		RecentRecordData dataT=(RecentRecordData)data;
		//typeIntMap
		
		if(dataT.typeIntMap!=null)
		{
			if(typeIntMap==null)
				return false;
			
			// Sizes are compared first, so the entry loop only has to check that each entry of
			// this map appears in the other with the same value.
			if(typeIntMap.size()!=dataT.typeIntMap.size())
				return false;
				
			IntIntMap typeIntMapT=dataT.typeIntMap;
			
			if(!typeIntMap.isEmpty())
			{
				int typeIntMapFreeVal=typeIntMap.getFreeValue();
				int[] typeIntMapKeys=typeIntMap.getKeys();
				int[] typeIntMapValues=typeIntMap.getValues();
				int typeIntMapK;
				
				for(int typeIntMapI=typeIntMapKeys.Length-1;typeIntMapI>=0;--typeIntMapI)
				{
					// For each occupied slot, the other map must contain the key and give the same
					// value; contains rejects a key missing from the other map whatever get
					// returns for it. Equal sizes plus this check mean both maps hold the same
					// pairs.
					if((typeIntMapK=typeIntMapKeys[typeIntMapI])!=typeIntMapFreeVal)
					{
						//value
						
						if(typeIntMapValues[typeIntMapI] != typeIntMapT.get(typeIntMapK) || !typeIntMapT.contains(typeIntMapK))
							return false;
					}
				}
			}
		}
		else if(typeIntMap!=null)
		{
			// Only this map is non-null here; two null maps fall through and count as equal for
			// this field.
			return false;
		}
		
		//typeFloatMap
		
		if(dataT.typeFloatMap!=null)
		{
			if(typeFloatMap==null)
				return false;
			
			if(typeFloatMap.size()!=dataT.typeFloatMap.size())
				return false;
				
			IntObjectMap<float> typeFloatMapT=dataT.typeFloatMap;
			
			if(!typeFloatMap.isEmpty())
			{
				int typeFloatMapFreeVal=typeFloatMap.getFreeValue();
				int[] typeFloatMapKeys=typeFloatMap.getKeys();
				float[] typeFloatMapValues=typeFloatMap.getValues();
				int typeFloatMapK;
				
				for(int typeFloatMapI=typeFloatMapKeys.Length-1;typeFloatMapI>=0;--typeFloatMapI)
				{
					// Float values are compared with !=, so a NaN value never matches, even
					// against another NaN.
					if((typeFloatMapK=typeFloatMapKeys[typeFloatMapI])!=typeFloatMapFreeVal)
					{
						//value
						
						if(typeFloatMapValues[typeFloatMapI] != typeFloatMapT.get(typeFloatMapK) || !typeFloatMapT.contains(typeFloatMapK))
							return false;
					}
				}
			}
		}
		else if(typeFloatMap!=null)
		{
			return false;
		}
		
		// Reached only when both maps passed every check.
		return true;
	}
	
	/// <summary>
	/// 写到字符串上(to)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//typeIntMap
		writer.writeTabs();
		// Prints a header such as "typeIntMap:Map<int,int>(2)", then on following lines a brace,
		// one "key:value" line per entry, and a closing brace.
		writer.sb.Append("typeIntMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		if(typeIntMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(typeIntMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!typeIntMap.isEmpty())
			{
				int typeIntMapFreeVal=typeIntMap.getFreeValue();
				int[] typeIntMapKeys=typeIntMap.getKeys();
				int[] typeIntMapValues=typeIntMap.getValues();
				int typeIntMapK;
				int typeIntMapV;
				
				// Entries print in backing-slot order from the last slot down, the same order the
				// writers use.
				for(int typeIntMapI=typeIntMapKeys.Length-1;typeIntMapI>=0;--typeIntMapI)
				{
					if((typeIntMapK=typeIntMapKeys[typeIntMapI])!=typeIntMapFreeVal)
					{
						typeIntMapV=typeIntMapValues[typeIntMapI];
						
						writer.writeTabs();
						writer.sb.Append(typeIntMapK);
						
						writer.sb.Append(':');
						
						writer.sb.Append(typeIntMapV);
						
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null map prints as "typeIntMap:Map<int,int>=null" on one line, with no count or
			// braces.
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		//typeFloatMap
		writer.writeTabs();
		writer.sb.Append("typeFloatMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,float>");
		
		if(typeFloatMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(typeFloatMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!typeFloatMap.isEmpty())
			{
				int typeFloatMapFreeVal=typeFloatMap.getFreeValue();
				int[] typeFloatMapKeys=typeFloatMap.getKeys();
				float[] typeFloatMapValues=typeFloatMap.getValues();
				int typeFloatMapK;
				float typeFloatMapV;
				
				for(int typeFloatMapI=typeFloatMapKeys.Length-1;typeFloatMapI>=0;--typeFloatMapI)
				{
					if((typeFloatMapK=typeFloatMapKeys[typeFloatMapI])!=typeFloatMapFreeVal)
					{
						typeFloatMapV=typeFloatMapValues[typeFloatMapI];
						
						writer.writeTabs();
						writer.sb.Append(typeFloatMapK);
						
						writer.sb.Append(':');
						
						writer.sb.Append(typeFloatMapV);
						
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
		// Gives both fields empty maps, so the writers and toWriteDataString do not take their
		// null branches on a freshly defaulted object.
		typeIntMap=new IntIntMap();
		typeFloatMap=new IntObjectMap<float>();
	}
	
	/// <summary>
	/// 构造函数(进池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Both maps become null, so until initDefault, a read or toCopy supplies new ones, the
		// writers take their nullObjError branch.
		typeIntMap=null;
		typeFloatMap=null;
	}
}
