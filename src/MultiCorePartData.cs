/*
 * Holds the current play function id and a map from integer keys to MultiCoreData records, and
 * moves them between objects, a byte stream, copies and a text dump. Each binary writer emits
 * currFuncId first and then the map as a count followed by key/value pairs. The matching reader
 * consumes them in exactly that order, so each reader and writer pair must change together. Reads
 * and deep copies clear and refill an existing map instead of allocating a new one, and toRelease
 * resets both fields.
 */
using ShineEngine;

public class MultiCorePartData:BaseData
{
	/// <summary>
	/// 当前玩法ID
	/// </summary>
	public int currFuncId;
	
	public IntObjectMap<MultiCoreData> funcMap;
	
	public const int dataID=13230;
	
	public MultiCorePartData()
	{
		_dataID = dataID;
	}
	
	public override string getDataClassName() {
		return "MultiCorePartData";
	}
	
	/// <summary>
	/// 参数完整读取
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned by startReadObj is handed back to endReadObj after the last field;
		// the fields in between are read in the same order toWriteBytesFull writes them.
		int _off_=stream.startReadObj();
		
		currFuncId=stream.readInt();
		
		// The count is both the capacity hint and the loop bound; a map left from earlier use is
		// cleared first, so none of its old entries survive, and a count of 0 leaves an empty map
		// rather than null.
		int funcMapLen=stream.readLen();
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapLen);
		}
		else
		{
			funcMap=new IntObjectMap<MultiCoreData>(funcMapLen);
		}
		IntObjectMap<MultiCoreData> funcMap_6=funcMap;
		// Runs exactly count times, each pass reading one key and then one value.
		for(int funcMap_vi6=funcMapLen-1;funcMap_vi6 >= 0;--funcMap_vi6)
		{
			int funcMap_k6=stream.readInt();
			MultiCoreData funcMap_v6;
			BaseData funcMap_v_arr6=stream.readDataFullNotNull();
			if(funcMap_v_arr6!=null)
			{
				if(funcMap_v_arr6 is MultiCoreData)
				{
					funcMap_v6=(MultiCoreData)funcMap_v_arr6;
				}
				else
				{
					funcMap_v6=new MultiCoreData();
					// The check passes when MultiCoreData derives from the type that was read; a
					// new MultiCoreData is then filled from that object by shadowCopy, while any
					// other type goes to throwTypeReadError first.
					if(!funcMap_v_arr6.GetType().IsAssignableFrom(typeof(MultiCoreData)))
						stream.throwTypeReadError(typeof(MultiCoreData),funcMap_v_arr6.GetType());
					
					funcMap_v6.shadowCopy(funcMap_v_arr6);
				}
			}
			else
			{
				funcMap_v6=null;
			}
			funcMap_6.put(funcMap_k6,funcMap_v6);
		}
		
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 参数完整写入
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.currFuncId);
		
		// A null map writes no count at all and is only reported through nullObjError.
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			if(!this.funcMap.isEmpty())
			{
				// Keys sit in a flat slot array, and slots whose key equals the free value are
				// empty and skipped; with live keys 3 and 7 in an eight-slot array, the loop
				// visits eight slots and writes two key/value pairs after the count of 2.
				int _freeVal=funcMap.getFreeValue();
				int[] funcMapK6=funcMap.getKeys();
				MultiCoreData[] funcMapV6=funcMap.getValues();
				for(int funcMapI6=funcMapK6.Length-1;funcMapI6 >= 0;--funcMapI6)
				{
					int funcMapK6I6=funcMapK6[funcMapI6];
					
					if(funcMapK6I6!=_freeVal)
					{
						MultiCoreData funcMapV6I6=funcMapV6[funcMapI6];
						stream.writeInt(funcMapK6I6);
						if(funcMapV6I6!=null)
						{
							stream.writeDataFullNotNull(funcMapV6I6);
						}
						else
						{
							nullObjError("funcMapV");
							
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as toWriteBytesSimple, but without the start/end object calls of the
		// full form.
		currFuncId=stream.readInt();
		
		int funcMapLen=stream.readLen();
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapLen);
		}
		else
		{
			funcMap=new IntObjectMap<MultiCoreData>(funcMapLen);
		}
		IntObjectMap<MultiCoreData> funcMap_7=funcMap;
		for(int funcMap_vi7=funcMapLen-1;funcMap_vi7 >= 0;--funcMap_vi7)
		{
			int funcMap_k7=stream.readInt();
			// A direct cast: a value of another type raises InvalidCastException instead of being
			// converted as in the full read.
			MultiCoreData funcMap_v7=(MultiCoreData)stream.readDataSimpleNotNull();
			funcMap_7.put(funcMap_k7,funcMap_v7);
		}
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(this.currFuncId);
		
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			if(!this.funcMap.isEmpty())
			{
				int _freeVal=funcMap.getFreeValue();
				int[] funcMapK7=funcMap.getKeys();
				MultiCoreData[] funcMapV7=funcMap.getValues();
				for(int funcMapI7=funcMapK7.Length-1;funcMapI7 >= 0;--funcMapI7)
				{
					int funcMapK7I7=funcMapK7[funcMapI7];
					
					if(funcMapK7I7!=_freeVal)
					{
						MultiCoreData funcMapV7I7=funcMapV7[funcMapI7];
						stream.writeInt(funcMapK7I7);
						if(funcMapV7I7!=null)
						{
							stream.writeDataSimpleNotNull(funcMapV7I7);
						}
						else
						{
							nullObjError("funcMapV");
							
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
		
	}
	
	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// An argument of any other type leaves this instance unchanged.
		if(!(data is MultiCorePartData))
			return;
		
		MultiCorePartData mData=(MultiCorePartData)data;
		
		this.currFuncId=mData.currFuncId;
		// The map instance is shared with the source, so later changes to either map are seen
		// through both objects.
		this.funcMap=mData.funcMap;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is MultiCorePartData))
			return;
		
		MultiCorePartData mData=(MultiCorePartData)data;
		
		this.currFuncId=mData.currFuncId;
		// An existing map is cleared and refilled and each value is cloned, so the copy holds no
		// reference to the source's values.
		if(mData.funcMap!=null)
		{
			if(funcMap!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<MultiCoreData>(mData.funcMap.size());
			}
			IntObjectMap<MultiCoreData> funcMapT7=this.funcMap;
			
			if(!mData.funcMap.isEmpty())
			{
				int _freeVal=mData.funcMap.getFreeValue();
				int[] funcMapSK7=mData.funcMap.getKeys();
				MultiCoreData[] funcMapSV7=mData.funcMap.getValues();
				for(int funcMapI7=funcMapSK7.Length-1;funcMapI7 >= 0;--funcMapI7)
				{
					int funcMapSK7I7=funcMapSK7[funcMapI7];
					if(funcMapSK7I7!=_freeVal)
					{
						MultiCoreData funcMapSV7I7=funcMapSV7[funcMapI7];
					
						int funcMapKT7I7=funcMapSK7I7;
					
						MultiCoreData funcMapVT7I7;
						if(funcMapSV7I7!=null)
						{
							funcMapVT7I7=(MultiCoreData)funcMapSV7I7.clone();
						}
						else
						{
							funcMapVT7I7=null;
							// The null value is reported, yet its key is still stored with null.
							nullObjError("funcMapU");
							
						}
						funcMapT7.put(funcMapKT7I7,funcMapVT7I7);
					
					}
				}
			}
		}
		else
		{
			this.funcMap=null;
			nullObjError("funcMap");
		}
		
	}
	
	/// <summary>
	/// 字段相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		
		// Cast without an is-check, so any other type raises InvalidCastException here.
		MultiCorePartData mData=(MultiCorePartData)data;
		
		if(currFuncId!=mData.currFuncId) return false;
		
		if(mData.funcMap!=null)
		{
			if(funcMap==null)
				return false;
			
			// Comparing sizes first lets the loop check only this map's keys against the other
			// map.
			if(funcMap.size()!=mData.funcMap.size())
				return false;
			
			IntObjectMap<MultiCoreData> funcMapS7=mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int _freeVal=funcMap.getFreeValue();
				int[] funcMapKT7=funcMap.getKeys();
				MultiCoreData[] funcMapVT7=funcMap.getValues();
				for(int funcMapI7=funcMapKT7.Length-1;funcMapI7 >= 0;--funcMapI7)
				{
					int funcMapKT7I7=funcMapKT7[funcMapI7];
					if(funcMapKT7I7!=_freeVal)
					{
						MultiCoreData funcMapVT7I7=funcMapVT7[funcMapI7];
						MultiCoreData funcMapVS7I7=funcMapS7.get(funcMapKT7I7);
						// A null value here matches only when the other map also yields null for
						// that key; non-null values are compared by dataEquals.
						if(funcMapVS7I7!=null)
						{
							if(funcMapVT7I7==null)
								return false;
							
							if(!funcMapVT7I7.dataEquals(funcMapVS7I7))
								return false;
						}
						else
						{
							if(funcMapVT7I7!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(funcMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写自身数据结构文本
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints as an indented name:value line; a map with two entries prints
		// Map<int,MultiCoreData>(2) and then a braced block holding one key: line per entry.
		writer.writeTabs();
		writer.sb.Append("currFuncId");
		writer.sb.Append(':');
		writer.sb.Append(currFuncId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,MultiCoreData>");
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcMap.isEmpty())
			{
				int _funcMapFreeVal=funcMap.getFreeValue();
				int[] funcMapK7=funcMap.getKeys();
				MultiCoreData[] funcMapV7=funcMap.getValues();
				for(int funcMapI7=funcMapK7.Length-1;funcMapI7 >= 0;--funcMapI7)
				{
					int funcMapK7I7=funcMapK7[funcMapI7];
					if(funcMapK7I7!=_funcMapFreeVal)
					{
						MultiCoreData funcMapV7I7=funcMapV7[funcMapI7];
						
						writer.writeTabs();
						writer.sb.Append(funcMapK7I7);
						writer.sb.Append(':');
						if(funcMapV7I7!=null)
						{
							funcMapV7I7.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("MultiCoreData=null");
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
		// Only the map gets a default; an empty map lets the writers run without reaching
		// nullObjError.
		funcMap=new IntObjectMap<MultiCoreData>();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Returns the instance to its freshly constructed state of id 0 and no map; the pool
		// argument is not used here.
		currFuncId=0;
		funcMap=null;
	}
}
