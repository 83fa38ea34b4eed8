/*
 * Holds the per-mode records of a player part, keyed by an int function ID, and implements the
 * BaseData hooks for it: full and simple binary reading and writing, shallow and deep copying,
 * deep equality, a text dump, default setup and release. The single map is the only state. Writers
 * and other walkers iterate the map's backing arrays and skip slots whose key is the map's free
 * value, while readers rebuild the map with put. Full and simple streams differ by the
 * startWriteObj/startReadObj wrapper, so each reader only matches its own writer.
 */
using ShineEngine;

/// <summary>
/// 吃鸡数据部件(tid:13202)
/// </summary>
public class EatChickenPartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13202;
	
	/// <summary>
	/// 玩法数据 键:funcId
	/// </summary>
	public IntObjectMap<EatChickenData> functionDataMap;
	
	/// <summary>
	/// Sets the inherited _dataID to the type constant 13202.
	/// </summary>
	public EatChickenPartData()
	{
	    _dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "EatChickenPartData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The marker returned here must be given back to endReadObj once the map is read.
		int _num=stream.startReadObj();
		
		{
			// Reuses and clears any existing map rather than allocating a new one, reserving room
			// for len entries.
			int len=stream.readLen();
			
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(len);
			}
			else
			{
				functionDataMap=new IntObjectMap<EatChickenData>(len);
			}
			
			IntObjectMap<EatChickenData> functionDataMapT=functionDataMap;
			// Runs exactly len times, each pass reading an int key and then its value in writer
			// order.
			for(int i=len - 1;i >= 0;--i)
			{
				int k=stream.readInt();
				EatChickenData v;
			    // Exact or subclass EatChickenData objects are kept as read. A base-type object is
			    // shallow-copied into a new EatChickenData, and any other type is passed to
			    // throwTypeReadError.
			    BaseData bd=stream.readDataFullNotNull();
			    if (bd!=null)
			    {
				  if(bd is EatChickenData)
				  {
					  v=(EatChickenData)bd;
				  }
				  else
				  {
				      v=new EatChickenData();
					  if(!bd.GetType().IsAssignableFrom(typeof(EatChickenData)))
					  {
						 stream.throwTypeReadError(typeof(EatChickenData),bd.GetType());
					  }

    				v.shadowCopy(bd);
				  }
				}
				else
				{
				  v=null;
				}
				
				functionDataMapT.put(k,v);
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
		
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			
			if(!functionDataMap.isEmpty())
			{
			    // Unused slots in the key array hold the free value, so they are skipped. Three
			    // live entries write three pairs however large the array is.
			    int _freeVal=functionDataMap.getFreeValue();
				int[] _keys=functionDataMap.getKeys();
				EatChickenData[] _values=functionDataMap.getValues();
				
				// Iteration runs from the array's end, so stream order follows slot layout. The
				// reader puts entries back by key, so order is irrelevant.
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						EatChickenData v=_values[_i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							// A null value is reported through nullObjError rather than
							// serialised.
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
		
		stream.endWriteObj(_num);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Same rebuild as the full read, minus the object markers.
			int len=stream.readLen();
			
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(len);
			}
			else
			{
				functionDataMap=new IntObjectMap<EatChickenData>(len);
			}
			
			IntObjectMap<EatChickenData> functionDataMapT=functionDataMap;
			for(int i=len - 1;i >= 0;--i)
			{
				int k=stream.readInt();
				// The direct cast does no adaptation and throws InvalidCastException if the object
				// is not an EatChickenData.
				EatChickenData v=(EatChickenData)stream.readDataSimpleNotNull();
				
				functionDataMapT.put(k,v);
			}
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			
			if(!functionDataMap.isEmpty())
			{
			    int _freeVal=functionDataMap.getFreeValue();
				int[] _keys=functionDataMap.getKeys();
				EatChickenData[] _values=functionDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						EatChickenData v=_values[_i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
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
	/// 复制数据(shadow)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is EatChickenPartData))
			return;
		
		EatChickenPartData mData=(EatChickenPartData)data;
		
		// Both objects end up sharing one map, so later changes through either are seen by the
		// other.
		functionDataMap=mData.functionDataMap;
	}
	
	/// <summary>
	/// 复制数据(唯一，基于shadowCopy)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is EatChickenPartData))
			return;
		
		EatChickenPartData mData=(EatChickenPartData)data;
		
		// Fills this object's own map with a clone of each value. A null source map leaves this
		// map null and is reported.
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(mData.functionDataMap.size());
			}
			else
			{
				functionDataMap=new IntObjectMap<EatChickenData>(mData.functionDataMap.size());
			}
			
			IntObjectMap<EatChickenData> functionDataMapT=functionDataMap;
			if(!mData.functionDataMap.isEmpty())
			{
				int _freeVal=mData.functionDataMap.getFreeValue();
				int[] _keys=mData.functionDataMap.getKeys();
				EatChickenData[] _values=mData.functionDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						EatChickenData v=_values[_i];
						
						int kT=k;
						EatChickenData vT;
						
						if(v!=null)
						{
							vT=(EatChickenData)v.clone();
						}
						else
						{
							vT=null;
							nullObjError("functionDataMapU");
						}
						
						functionDataMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			functionDataMap=null;
			nullObjError("functionDataMap");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so data must be an EatChickenPartData.
		EatChickenPartData mData=(EatChickenPartData)data;
		
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap==null)
				return false;
			
			// Same size and a match for every key of this map mean the maps are equal. For
			// example, {5:a} against {6:a} has equal sizes, but key 5 finds no value in the other
			// map, so the result is false.
			if(functionDataMap.size()!=mData.functionDataMap.size())
				return false;
			
			IntObjectMap<EatChickenData> functionDataMapT=(IntObjectMap<EatChickenData>)mData.functionDataMap;
			
			if(!functionDataMap.isEmpty())
			{
				int _freeVal=functionDataMap.getFreeValue();
				int[] _keys=functionDataMap.getKeys();
				EatChickenData[] _values=functionDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					if(k!=_freeVal)
					{
						EatChickenData v=_values[_i];
						
						EatChickenData vT=functionDataMapT.get(k);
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
		else if(functionDataMap!=null)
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
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		// Output looks like functionDataMap:Map<int,EatChickenData>(2) followed by braced
		// key:value lines, or the header followed by =null.
		writer.sb.Append("Map<int,EatChickenData>");
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!functionDataMap.isEmpty())
			{
				int _freeVal=functionDataMap.getFreeValue();
				int[] _keys=functionDataMap.getKeys();
				EatChickenData[] _values=functionDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int k=_keys[_i];
					
					if(k!=_freeVal)
					{
						EatChickenData v=_values[_i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("EatChickenData=null");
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
        // Default instances start with an empty map, so serialising one writes a zero count
        // instead of reaching nullObjError.
        functionDataMap=new IntObjectMap<EatChickenData>();
    }

	/// <summary>
	/// 析构
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Only the reference is dropped; the map's contents are left as they are.
		functionDataMap=null;
	}
}
