/*
 * Holds one activity part's per-function records in a map keyed by an int function ID, and
 * implements the BaseData hooks for it: full and simple binary reading and writing, shallow and
 * deep copying, deep equality, a text dump, default setup and release. The map is the only state.
 * The write, copy, equality and dump methods walk the map's raw key and value arrays and skip
 * slots whose key equals the map's free value. The read methods rebuild the map entry by entry
 * with put. Only the full pair wraps the payload in startWriteObj/startReadObj markers, so a full
 * stream must be read with toReadBytesFull and a simple stream with toReadBytesSimple.
 */
using ShineEngine;

/// <summary>
/// 活动数据部件(tid:13208)
/// </summary>
public class DreamFloristPartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13208;
	
	/// <summary>
	/// 玩法 key=funcID(功能ID)
	/// </summary>
	public IntObjectMap<DreamFloristData> funcDataMap;
	
	/// <summary>
	/// Sets the inherited _dataID to the type constant 13208.
	/// </summary>
	public DreamFloristPartData()
	{
	    _dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristPartData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The _num returned here must be handed back unchanged to endReadObj after the map has
		// been read.
		int _num=stream.startReadObj();
		
		{
			// An existing map is cleared and reused instead of replaced, so any holder of the old
			// reference sees the newly read contents. Room for len entries is reserved before the
			// puts.
			int len=stream.readLen();
			
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<DreamFloristData>(len);
			}
			
			IntObjectMap<DreamFloristData> funcDataMapT=funcDataMap;
			// Counting down only makes the loop run exactly len times. Each pass reads a key and
			// then its value, the same order toWriteBytesFull writes them.
			for(int i=len - 1;i >= 0;--i)
			{
				int k=stream.readInt();
				DreamFloristData v;
			    // A DreamFloristData, or a subclass of it, is stored as read. If the object's type
			    // is a base type of DreamFloristData, a new DreamFloristData is created and the
			    // object's fields are shallow-copied into it. Any other type is passed to
			    // throwTypeReadError.
			    BaseData bd=stream.readDataFullNotNull();
			    if (bd!=null)
			    {
				  if(bd is DreamFloristData)
				  {
					  v=(DreamFloristData)bd;
				  }
				  else
				  {
				      v=new DreamFloristData();
					  if(!bd.GetType().IsAssignableFrom(typeof(DreamFloristData)))
					  {
						 stream.throwTypeReadError(typeof(DreamFloristData),bd.GetType());
					  }

    				v.shadowCopy(bd);
				  }
				}
				else
				{
				  v=null;
				}
				
				funcDataMapT.put(k,v);
			}
		}
		
		stream.endReadObj(_num);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _num=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			// The count written is size(), and the reader loops exactly that many times.
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
			    // Keys sit in the map's backing array, where unused slots hold the free value, and
			    // comparing against it skips those slots. For example, a map holding 2 entries in
			    // an array of 8 slots writes only 2 keys.
			    int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				DreamFloristData[] _values=funcDataMap.getValues();
				
				// Slots are visited from the end of the array, so the order on the stream follows
				// slot layout, not insertion order. The reader re-inserts by key, so the order
				// does not matter.
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DreamFloristData v=_values[_i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							// A null value is reported through nullObjError instead of being
							// serialised.
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
		
		stream.endWriteObj(_num);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Rebuilds the map the same way as the full read, but without the
			// startReadObj/endReadObj wrapper.
			int len=stream.readLen();
			
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<DreamFloristData>(len);
			}
			
			IntObjectMap<DreamFloristData> funcDataMapT=funcDataMap;
			for(int i=len - 1;i >= 0;--i)
			{
				int k=stream.readInt();
				// No type adaptation happens here: the cast needs the object to be a
				// DreamFloristData and throws InvalidCastException otherwise.
				DreamFloristData v=(DreamFloristData)stream.readDataSimpleNotNull();
				
				funcDataMapT.put(k,v);
			}
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
			    int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				DreamFloristData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DreamFloristData v=_values[_i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
	}
	
	/// <summary>
	/// 复制数据(shadow)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DreamFloristPartData))
			return;
		
		DreamFloristPartData mData=(DreamFloristPartData)data;
		
		// Shares the source's map reference, so afterwards any change made through either object's
		// map shows up in both.
		funcDataMap=mData.funcDataMap;
	}
	
	/// <summary>
	/// 复制数据(唯一，基于shadowCopy)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DreamFloristPartData))
			return;
		
		DreamFloristPartData mData=(DreamFloristPartData)data;
		
		// The existing map is reused and every value is replaced by its clone. A null source map
		// makes this map null too and is reported.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<DreamFloristData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<DreamFloristData> funcDataMapT=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
				int _freeVal=mData.funcDataMap.getFreeValue();
				int[] _keys=mData.funcDataMap.getKeys();
				DreamFloristData[] _values=mData.funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DreamFloristData v=_values[_i];
						
						int kT=k;
						DreamFloristData vT;
						
						if(v!=null)
						{
							vT=(DreamFloristData)v.clone();
						}
						else
						{
							vT=null;
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so data must be a DreamFloristPartData.
		DreamFloristPartData mData=(DreamFloristPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			// Equal sizes plus a match for every key of this map proves the maps equal. For
			// example, {1:a,2:b} and {1:a,3:c} pass the size check, but key 2 finds no value in
			// the other map while its own value is non-null, so the result is false.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<DreamFloristData> funcDataMapT=(IntObjectMap<DreamFloristData>)mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				DreamFloristData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					if(k!=_freeVal)
					{
						DreamFloristData v=_values[_i];
						
						DreamFloristData vT=funcDataMapT.get(k);
						if(vT!=null)
						{
							if(v==null)
								return false;
							
							if(!v.dataEquals(vT))
								return false;
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(funcDataMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Produces text such as funcDataMap:Map<int,DreamFloristData>(1), followed by a braced
		// list of key:value lines, or the same header ending in =null when the map is null.
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,DreamFloristData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				DreamFloristData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DreamFloristData v=_values[_i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DreamFloristData=null");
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

	public override void initDefault()
	{
        // A default instance holds an empty map, so writing it emits a zero count instead of
        // reaching nullObjError.
        funcDataMap=new IntObjectMap<DreamFloristData>();
    }

	/// <summary>
	/// 析构
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Only drops the map reference. The map and its values are not cleared here.
		funcDataMap=null;
	}
}
