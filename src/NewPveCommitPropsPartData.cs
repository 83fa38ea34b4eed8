/*
 * Wraps one map from integer keys to NewPveCommitPropsData and takes it through the BaseData
 * cycle: full and simple binary read and write, shallow and deep copy, field equality, a text
 * dump, default init and pool release. Writers emit the entry count and then key/value pairs, and
 * readers rebuild the map from that count. Each reader must use the same form, full or simple, as
 * the writer that produced the bytes. Reads and deep copies reuse an existing map after clearing
 * it, while shallow copy and release only replace the reference.
 */
using ShineEngine;

public class NewPveCommitPropsPartData:BaseData
{
	public const int dataID=13195;
	
	/// <summary>
	/// 功能数据
	/// </summary>
	public IntObjectMap<NewPveCommitPropsData> functionDataMap;
	
	public NewPveCommitPropsPartData()
	{
		_dataID = dataID;
	}
	
	public override string getDataClassName() {
		return "NewPveCommitPropsPartData";
	}
	
	/// <summary>
	/// 参数完整读取
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the object with begin and end calls on the stream; the simple
		// read below omits them.
		int _off_=stream.startReadObj();
		
		// Existing contents are discarded before reading; with a count of 3, for example, the loop
		// below runs three times and the map ends with the three entries read.
		int functionDataMapLen=stream.readLen();
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(functionDataMapLen);
		}
		else
		{
			functionDataMap=new IntObjectMap<NewPveCommitPropsData>(functionDataMapLen);
		}
		IntObjectMap<NewPveCommitPropsData> functionDataMap_219=functionDataMap;
		for(int functionDataMap_vi219=functionDataMapLen-1;functionDataMap_vi219 >= 0;--functionDataMap_vi219)
		{
			int functionDataMap_k219=stream.readInt();
			NewPveCommitPropsData functionDataMap_v219;
			// readDataFullNotNull returns BaseData, so the actual type of the value is checked
			// before it is stored.
			BaseData functionDataMap_v_arr219=stream.readDataFullNotNull();
			if(functionDataMap_v_arr219!=null)
			{
				if(functionDataMap_v_arr219 is NewPveCommitPropsData)
				{
					functionDataMap_v219=(NewPveCommitPropsData)functionDataMap_v_arr219;
				}
				else
				{
					functionDataMap_v219=new NewPveCommitPropsData();
					// This holds when NewPveCommitPropsData derives from the read type; the read
					// object's fields are then taken over by shadowCopy into a new instance, and
					// for any other type throwTypeReadError is called before that copy.
					if(!functionDataMap_v_arr219.GetType().IsAssignableFrom(typeof(NewPveCommitPropsData)))
						stream.throwTypeReadError(typeof(NewPveCommitPropsData),functionDataMap_v_arr219.GetType());
					
					functionDataMap_v219.shadowCopy(functionDataMap_v_arr219);
				}
			}
			else
			{
				functionDataMap_v219=null;
			}
			functionDataMap_219.put(functionDataMap_k219,functionDataMap_v219);
		}
		
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 参数完整写入
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		if(functionDataMap!=null)
		{
			// The count comes from size(), the number of live entries, not from the length of the
			// key array walked below.
			stream.writeLen(functionDataMap.size());
			if(!this.functionDataMap.isEmpty())
			{
				// Slots whose key equals the free value are unused; with a key array of length 8
				// holding 2 live keys, the loop visits 8 slots and writes 2 pairs.
				int _freeVal=functionDataMap.getFreeValue();
				int[] functionDataMapK219=functionDataMap.getKeys();
				NewPveCommitPropsData[] functionDataMapV219=functionDataMap.getValues();
				for(int functionDataMapI219=functionDataMapK219.Length-1;functionDataMapI219 >= 0;--functionDataMapI219)
				{
					int functionDataMapK219I219=functionDataMapK219[functionDataMapI219];
					
					if(functionDataMapK219I219!=_freeVal)
					{
						NewPveCommitPropsData functionDataMapV219I219=functionDataMapV219[functionDataMapI219];
						stream.writeInt(functionDataMapK219I219);
						if(functionDataMapV219I219!=null)
						{
							stream.writeDataFullNotNull(functionDataMapV219I219);
						}
						else
						{
							// Null values are reported here instead of being written.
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
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// Reads exactly what toWriteBytesSimple writes: a count and then key/value pairs, with no
	/// object bracket.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		int functionDataMapLen=stream.readLen();
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(functionDataMapLen);
		}
		else
		{
			functionDataMap=new IntObjectMap<NewPveCommitPropsData>(functionDataMapLen);
		}
		IntObjectMap<NewPveCommitPropsData> functionDataMap_220=functionDataMap;
		for(int functionDataMap_vi220=functionDataMapLen-1;functionDataMap_vi220 >= 0;--functionDataMap_vi220)
		{
			int functionDataMap_k220=stream.readInt();
			// The value is cast directly; a different type raises InvalidCastException rather than
			// being converted as in the full read.
			NewPveCommitPropsData functionDataMap_v220=(NewPveCommitPropsData)stream.readDataSimpleNotNull();
			functionDataMap_220.put(functionDataMap_k220,functionDataMap_v220);
		}
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			if(!this.functionDataMap.isEmpty())
			{
				int _freeVal=functionDataMap.getFreeValue();
				int[] functionDataMapK220=functionDataMap.getKeys();
				NewPveCommitPropsData[] functionDataMapV220=functionDataMap.getValues();
				for(int functionDataMapI220=functionDataMapK220.Length-1;functionDataMapI220 >= 0;--functionDataMapI220)
				{
					int functionDataMapK220I220=functionDataMapK220[functionDataMapI220];
					
					if(functionDataMapK220I220!=_freeVal)
					{
						NewPveCommitPropsData functionDataMapV220I220=functionDataMapV220[functionDataMapI220];
						stream.writeInt(functionDataMapK220I220);
						if(functionDataMapV220I220!=null)
						{
							stream.writeDataSimpleNotNull(functionDataMapV220I220);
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
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NewPveCommitPropsPartData))
			return;
		
		NewPveCommitPropsPartData mData=(NewPveCommitPropsPartData)data;
		
		// Reference copy only: both instances then share one map and its values.
		this.functionDataMap=mData.functionDataMap;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NewPveCommitPropsPartData))
			return;
		
		NewPveCommitPropsPartData mData=(NewPveCommitPropsPartData)data;
		
		// Deep copy: the target map is cleared, or created with the source's size, and each value
		// is cloned, so edits made to one instance's values do not reach the other's.
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(mData.functionDataMap.size());
			}
			else
			{
				functionDataMap=new IntObjectMap<NewPveCommitPropsData>(mData.functionDataMap.size());
			}
			IntObjectMap<NewPveCommitPropsData> functionDataMapT220=this.functionDataMap;
			
			if(!mData.functionDataMap.isEmpty())
			{
				int _freeVal=mData.functionDataMap.getFreeValue();
				int[] functionDataMapSK220=mData.functionDataMap.getKeys();
				NewPveCommitPropsData[] functionDataMapSV220=mData.functionDataMap.getValues();
				for(int functionDataMapI220=functionDataMapSK220.Length-1;functionDataMapI220 >= 0;--functionDataMapI220)
				{
					int functionDataMapSK220I220=functionDataMapSK220[functionDataMapI220];
					if(functionDataMapSK220I220!=_freeVal)
					{
						NewPveCommitPropsData functionDataMapSV220I220=functionDataMapSV220[functionDataMapI220];
					
						int functionDataMapKT220I220=functionDataMapSK220I220;
					
						NewPveCommitPropsData functionDataMapVT220I220;
						if(functionDataMapSV220I220!=null)
						{
							functionDataMapVT220I220=(NewPveCommitPropsData)functionDataMapSV220I220.clone();
						}
						else
						{
							functionDataMapVT220I220=null;
							nullObjError("functionDataMapU");
							
						}
						functionDataMapT220.put(functionDataMapKT220I220,functionDataMapVT220I220);
					
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well and is reported through nullObjError.
			this.functionDataMap=null;
			nullObjError("functionDataMap");
		}
		
	}
	
	/// <summary>
	/// 字段相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		
		// Cast without a type check; a caller passing any other type gets InvalidCastException.
		NewPveCommitPropsPartData mData=(NewPveCommitPropsPartData)data;
		
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap==null)
				return false;
			
			// Once the sizes agree, each key of this map is looked up in the other, and the first
			// mismatch returns false at once.
			if(functionDataMap.size()!=mData.functionDataMap.size())
				return false;
			
			IntObjectMap<NewPveCommitPropsData> functionDataMapS220=mData.functionDataMap;
			
			if(!functionDataMap.isEmpty())
			{
				int _freeVal=functionDataMap.getFreeValue();
				int[] functionDataMapKT220=functionDataMap.getKeys();
				NewPveCommitPropsData[] functionDataMapVT220=functionDataMap.getValues();
				for(int functionDataMapI220=functionDataMapKT220.Length-1;functionDataMapI220 >= 0;--functionDataMapI220)
				{
					int functionDataMapKT220I220=functionDataMapKT220[functionDataMapI220];
					if(functionDataMapKT220I220!=_freeVal)
					{
						NewPveCommitPropsData functionDataMapVT220I220=functionDataMapVT220[functionDataMapI220];
						NewPveCommitPropsData functionDataMapVS220I220=functionDataMapS220.get(functionDataMapKT220I220);
						// Both null counts as equal and one null as different; otherwise
						// dataEquals compares the two values.
						if(functionDataMapVS220I220!=null)
						{
							if(functionDataMapVT220I220==null)
								return false;
							
							if(!functionDataMapVT220I220.dataEquals(functionDataMapVS220I220))
								return false;
						}
						else
						{
							if(functionDataMapVT220I220!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// Reached only when the other map is null, so equality here requires this map to be
			// null too.
			if(functionDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写自身数据结构文本
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// The dump reads like functionDataMap:Map<int,NewPveCommitPropsData>(1) followed by a
		// braced block with a line such as 5: and the value's own text; a null map prints =null
		// right after the type name.
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,NewPveCommitPropsData>");
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!functionDataMap.isEmpty())
			{
				int _functionDataMapFreeVal=functionDataMap.getFreeValue();
				int[] functionDataMapK220=functionDataMap.getKeys();
				NewPveCommitPropsData[] functionDataMapV220=functionDataMap.getValues();
				for(int functionDataMapI220=functionDataMapK220.Length-1;functionDataMapI220 >= 0;--functionDataMapI220)
				{
					int functionDataMapK220I220=functionDataMapK220[functionDataMapI220];
					if(functionDataMapK220I220!=_functionDataMapFreeVal)
					{
						NewPveCommitPropsData functionDataMapV220I220=functionDataMapV220[functionDataMapI220];
						
						writer.writeTabs();
						writer.sb.Append(functionDataMapK220I220);
						writer.sb.Append(':');
						if(functionDataMapV220I220!=null)
						{
							functionDataMapV220I220.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("NewPveCommitPropsData=null");
						}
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
	/// 初始化默认值
	/// </summary>
	public override void initDefault()
	{
		// Gives the instance an empty, non-null map so it can be written without the null-map
		// error.
		functionDataMap=new IntObjectMap<NewPveCommitPropsData>();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Only the reference is dropped and the map itself is not cleared, so an instance sharing
		// it through toShadowCopy keeps its entries; the pool argument is unused.
		functionDataMap=null;
	}
}
