/*
 * Holds one map from int keys to NewTownOneData entries and runs it through the BaseData
 * operations: binary reading and writing in a full and a simple form, shallow and deep copying,
 * value equality, text dumping, default setup and release. Each byte-stream writer emits a length
 * followed by key/value pairs, and the matching reader consumes exactly that sequence, so a writer
 * and its reader must change together. The full form brackets the payload with start/end object
 * offsets and uses the full nested encoding. The simple form has no bracket and uses the simple
 * nested encoding.
 */
using ShineEngine;

/// <summary>
/// NewTownPartData
/// </summary>
public class NewTownPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13226;

	/// <summary>
	/// 功能组数据
	/// </summary>
	public IntObjectMap<NewTownOneData> functionDataMap;

	/// <summary>
	/// Sets the instance's _dataID to the same value as the dataID constant; if one of them
	/// changes, the other must change with it.
	/// </summary>
	public NewTownPartData()
	{
		_dataID=13226;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "NewTownPartData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is handed back to endReadObj after the last field, so the two
		// calls bracket this object's payload.
		int _off_=stream.startReadObj();
		
		// This count is the writer's size(), meaning the number of occupied entries rather than
		// the backing array length, so the loop below runs exactly that many times.
		int functionDataMapLen=stream.readLen();
		
		// An existing map is reused rather than replaced. It is cleared and grown to at least the
		// incoming count, so no entries from before the read survive.
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(functionDataMapLen);
		}
		else
		{
			functionDataMap=new IntObjectMap<NewTownOneData>(functionDataMapLen);
		}
		
		IntObjectMap<NewTownOneData> functionDataMapT=functionDataMap;
		
		// Counting down only fixes how many passes run. Each pass reads one key and then one
		// value, in the order the writer emitted them.
		for(int functionDataMapI=functionDataMapLen-1;functionDataMapI >= 0;--functionDataMapI)
		{
			int functionDataMapK;
			NewTownOneData functionDataMapV;
			
			functionDataMapK=stream.readInt();
			
			BaseData functionDataMapV__=stream.readDataFullNotNull();
			if(functionDataMapV__!=null)
			{
				// If the decoded object is not a NewTownOneData, a fresh NewTownOneData is created
				// and filled by shadowCopy from it. This is allowed when the decoded type is a
				// base of NewTownOneData; otherwise throwTypeReadError is called with the expected
				// and actual types.
				if(functionDataMapV__ is NewTownOneData)
				{
					functionDataMapV=(NewTownOneData)functionDataMapV__;
				}
				else
				{
					functionDataMapV=new NewTownOneData();
					if(!functionDataMapV__.GetType().IsAssignableFrom(typeof(NewTownOneData)))
					{
						stream.throwTypeReadError(typeof(NewTownOneData),functionDataMapV__.GetType());
					}
					functionDataMapV.shadowCopy(functionDataMapV__);
				}
			}
			else
			{
				functionDataMapV=null;
			}
			
			functionDataMapT.put(functionDataMapK,functionDataMapV);
		}
		
		stream.endReadObj(_off_);
	}

	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		if(functionDataMap!=null)
		{
			// Writes the occupied-entry count. Example: with 3 entries in an 8-slot key array, 3
			// is written, and the loop below visits all 8 slots and skips the 5 whose key equals
			// the free value.
			stream.writeLen(functionDataMap.size());
			
			if(!functionDataMap.isEmpty())
			{
				NewTownOneData functionDataMapV;
				
				int functionDataMapFreeVal=functionDataMap.getFreeValue();
				int[] functionDataMapKeys=functionDataMap.getKeys();
				NewTownOneData[] functionDataMapValues=functionDataMap.getValues();
				
				for(int functionDataMapI=functionDataMapKeys.Length - 1;functionDataMapI >= 0;--functionDataMapI)
				{
					int functionDataMapK=functionDataMapKeys[functionDataMapI];
					
					// A slot whose key equals the map's free value is empty, and it is neither
					// counted nor written.
					if(functionDataMapK!=functionDataMapFreeVal)
					{
						functionDataMapV=functionDataMapValues[functionDataMapI];
					
						stream.writeInt(functionDataMapK);
						
						if(functionDataMapV!=null)
						{
							stream.writeDataFullNotNull(functionDataMapV);
						}
						else
						{
							// A null value is not encoded; it is reported through nullObjError.
							nullObjError("functionDataMapV");
						}
					}
				}
			}
		}
		else
		{
			// A null map writes no length and is reported through nullObjError.
			nullObjError("functionDataMap");
		}
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Uses the same layout as the full read, but without the object bracket.
		int functionDataMapLen=stream.readLen();
		
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(functionDataMapLen);
		}
		else
		{
			functionDataMap=new IntObjectMap<NewTownOneData>(functionDataMapLen);
		}
		
		IntObjectMap<NewTownOneData> functionDataMapT=functionDataMap;
		
		for(int functionDataMapI=functionDataMapLen-1;functionDataMapI >= 0;--functionDataMapI)
		{
			int functionDataMapK;
			NewTownOneData functionDataMapV;
			
			functionDataMapK=stream.readInt();
			// The direct cast means that a decoded object of any other type makes this read fail
			// with InvalidCastException instead of being converted as in the full read.
			functionDataMapV=(NewTownOneData)stream.readDataSimpleNotNull();
			
			functionDataMapT.put(functionDataMapK,functionDataMapV);
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Must mirror toReadBytesSimple: a length, then for each occupied slot a key and a
		// simple-encoded value.
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			
			if(!functionDataMap.isEmpty())
			{
				NewTownOneData functionDataMapV;
				
				int functionDataMapFreeVal=functionDataMap.getFreeValue();
				int[] functionDataMapKeys=functionDataMap.getKeys();
				NewTownOneData[] functionDataMapValues=functionDataMap.getValues();
				
				for(int functionDataMapI=functionDataMapKeys.Length - 1;functionDataMapI >= 0;--functionDataMapI)
				{
					int functionDataMapK=functionDataMapKeys[functionDataMapI];
					
					if(functionDataMapK!=functionDataMapFreeVal)
					{
						functionDataMapV=functionDataMapValues[functionDataMapI];
					
						stream.writeInt(functionDataMapK);
						
						if(functionDataMapV!=null)
						{
							stream.writeDataSimpleNotNull(functionDataMapV);
						}
						else
						{
							nullObjError("functionDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDataMap");
		}
	}

	/// <summary>
	/// 复制数据(潜拷贝)(cold USE,HOT MUST TO RELEASE)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type leaves this object unchanged.
		if(!(data is NewTownPartData))
			return;
		
		NewTownPartData dataT=(NewTownPartData)data;
		
		// Only the reference is taken, so afterwards both objects share one map, and a change made
		// through either one is visible to both.
		functionDataMap=dataT.functionDataMap;
	}

	/// <summary>
	/// 复制数据(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NewTownPartData))
			return;
		
		NewTownPartData dataT=(NewTownPartData)data;
		
		// Reuses this object's map when there is one. The map is cleared and grown to the source
		// size before it is filled.
		if(dataT.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(dataT.functionDataMap.size());
			}
			else
			{
				functionDataMap=new IntObjectMap<NewTownOneData>(dataT.functionDataMap.size());
			}
			
			IntObjectMap<NewTownOneData> functionDataMapT=functionDataMap;
			
			if(!dataT.functionDataMap.isEmpty())
			{
				NewTownOneData functionDataMapV;
				
				int functionDataMapFreeVal=dataT.functionDataMap.getFreeValue();
				int[] functionDataMapKeys=dataT.functionDataMap.getKeys();
				NewTownOneData[] functionDataMapValues=dataT.functionDataMap.getValues();
				
				for(int functionDataMapI=functionDataMapKeys.Length - 1;functionDataMapI >= 0;--functionDataMapI)
				{
					int functionDataMapK=functionDataMapKeys[functionDataMapI];
					
					if(functionDataMapK!=functionDataMapFreeVal)
					{
						functionDataMapV=functionDataMapValues[functionDataMapI];
					
						int functionDataMapK__=functionDataMapK;
						NewTownOneData functionDataMapV__;
						
						if(functionDataMapV!=null)
						{
							// Each value is cloned, so the copy owns entry objects separate from
							// the source's.
							functionDataMapV__=(NewTownOneData)functionDataMapV.clone();
						}
						else
						{
							// A null source value stays null in the copy and is reported through
							// nullObjError.
							functionDataMapV__=null;
							nullObjError("functionDataMapU");
						}
						functionDataMapT.put(functionDataMapK__,functionDataMapV__);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too, and the null is reported.
			functionDataMap=null;
			nullObjError("functionDataMap");
		}
	}

	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes the caller passes a NewTownPartData; no type check is made here.
		NewTownPartData dataT=(NewTownPartData)data;
		
		if(dataT.functionDataMap!=null)
		{
			if(functionDataMap==null)
				return false;
			
			// Sizes are compared first. After that, each own entry is looked up in the other map
			// by its key.
			if(functionDataMap.size()!=dataT.functionDataMap.size())
				return false;
			
			IntObjectMap<NewTownOneData> functionDataMapT=dataT.functionDataMap;
			
			if(!functionDataMap.isEmpty())
			{
				int functionDataMapFreeVal=functionDataMap.getFreeValue();
				int[] functionDataMapKeys=functionDataMap.getKeys();
				NewTownOneData[] functionDataMapValues=functionDataMap.getValues();
				
				for(int functionDataMapI=functionDataMapKeys.Length - 1;functionDataMapI >= 0;--functionDataMapI)
				{
					int functionDataMapK=functionDataMapKeys[functionDataMapI];
					
					if(functionDataMapK!=functionDataMapFreeVal)
					{
						NewTownOneData functionDataMapV=functionDataMapValues[functionDataMapI];
						NewTownOneData functionDataMapV2=functionDataMapT.get(functionDataMapK);
						
						// A null from get matches only a null own value. Two non-null values are
						// compared with dataEquals.
						if(functionDataMapV2!=null)
						{
							if(functionDataMapV==null)
								return false;
							
							if(!functionDataMapV.dataEquals(functionDataMapV2))
								return false;
						}
						else
						{
							if(functionDataMapV!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// Two null maps are equal; a map that is null on only one side is not.
			if(functionDataMap!=null)
				return false;
		}
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//functionDataMap
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		// Example: a map with 2 entries prints functionDataMap:Map<int,NewTownOneData>(2),
		// followed by a braced block with one key:value line per entry. A null map prints the same
		// header followed by =null.
		writer.sb.Append("Map<int,NewTownOneData>");
		
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDataMap.size());
			writer.sb.Append(')');
		
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!functionDataMap.isEmpty())
			{
				NewTownOneData functionDataMapV2;
				
				int functionDataMapFreeVal=functionDataMap.getFreeValue();
				int[] functionDataMapKeys=functionDataMap.getKeys();
				NewTownOneData[] functionDataMapValues=functionDataMap.getValues();
				
				for(int functionDataMapI=functionDataMapKeys.Length - 1;functionDataMapI >= 0;--functionDataMapI)
				{
					int functionDataMapK=functionDataMapKeys[functionDataMapI];
					
					if(functionDataMapK!=functionDataMapFreeVal)
					{
						functionDataMapV2=functionDataMapValues[functionDataMapI];
						
						writer.writeTabs();
						
						//functionDataMapK
						writer.sb.Append(functionDataMapK);
						
						writer.sb.Append(':');
						
						//functionDataMapV
						if(functionDataMapV2!=null)
						{
							// The nested value appends its own text to the same writer, right
							// after the key and colon.
							functionDataMapV2.writeDataString(writer);
							writer.writeEnter();
						}
						else
						{
							writer.sb.Append("NewTownOneData=null");
							writer.writeEnter();
						}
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
		// Creates an empty map, so the writers take the normal path and write a zero length
		// instead of reporting a null map.
		functionDataMap=new IntObjectMap<NewTownOneData>();
	}

	/// <summary>
	/// 还原数据到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Only the reference is dropped and the map itself is not cleared, so another object that
		// shares it through toShadowCopy keeps its entries.
		functionDataMap=null;
	}
}
