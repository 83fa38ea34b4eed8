/*
 * Keeps a map from int keys, function types per the field comment, to PersonalAdventureOneData
 * values, and supplies the BaseData hooks that serialize, copy, compare, print, reset and release
 * that map. Writers emit the entry count and then each key followed by its value, and readers
 * rebuild the map by reading that many pairs. The full pair of methods also brackets the map with
 * object markers that the simple pair lacks, so a reader must match the writer's format. A shadow
 * copy shares the map, while a full copy clones each value.
 */
using ShineEngine;

/// <summary>
/// 个人历程表分部(policy.)(生成类,不要修改)
/// </summary>
public class PersonalAdventurePartData:BaseData
{
	/// <summary>
	/// 功能数据字典:key:功能类型(FunctionType)
	/// </summary>
	public IntObjectMap<PersonalAdventureOneData> functionDataMap;
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13181;
	
	/// <summary>
	/// Sets the inherited _dataID to 13181 so every instance identifies as this type.
	/// </summary>
	public PersonalAdventurePartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName() {return "PersonalAdventurePartData";}
		
	/// <summary>
	/// Reuses any current map after clearing it and reserving room for the read count, so a map
	/// held elsewhere is refilled in place.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj()/*Map*/;
		int _len1=stream.readLen();
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(_len1);
		}
		else
		{functionDataMap=new IntObjectMap<PersonalAdventureOneData>(_len1);}
		IntObjectMap<PersonalAdventureOneData> _dic1=functionDataMap;
		
		for(int _i1=_len1 - 1; _i1 >= 0; --_i1)
		{
			int _key;
			PersonalAdventureOneData _val;
			_key=stream.readInt();
			
			{
				// A value that is exactly PersonalAdventureOneData or a subtype is stored as read;
				// a value whose type is only a base of it is shadow-copied into a new instance,
				// and any other type goes to throwTypeReadError.
				BaseData _obj2=stream.readDataFullNotNull();
				if(_obj2!=null)
				{
					if(_obj2 is PersonalAdventureOneData) {_val=(PersonalAdventureOneData)_obj2;}
					else
					{
						_val=new PersonalAdventureOneData();
						if(!_obj2.GetType().IsAssignableFrom(typeof(PersonalAdventureOneData))) {stream.throwTypeReadError(typeof(PersonalAdventureOneData),_obj2.GetType());}
						_val.shadowCopy(_obj2);
					}
				}
				else
				{
					_val=null;
				}
			}
			
			_dic1.put(_key,_val);
		}
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The offset from startWriteObj is passed to endWriteObj at the end, pairing with
		// startReadObj and endReadObj in toReadBytesFull.
		int _off1=stream.startWriteObj()/*Map*/;
		if(functionDataMap!=null)
		{
			// The count is written before any pair so the reader knows how many key and value
			// pairs follow; for a map of 2 entries it writes 2 and then two int keys, each with
			// its value.
			stream.writeLen(functionDataMap.size());
			if(!functionDataMap.isEmpty())
			{
				int _nf1=functionDataMap.getFreeValue();
				int[] keys1=functionDataMap.getKeys();
				PersonalAdventureOneData[] values1=functionDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];if(k1!=_nf1)
					{
						PersonalAdventureOneData v1=values1[_i1];
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataFullNotNull(v1);
						}
						else
						{nullObjError("functionDataMapV");}
					}
				}
			}
		}
		else
		{nullObjError("functionDataMap");}
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len1=stream.readLen();
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(_len1);
		}
		else
		{functionDataMap=new IntObjectMap<PersonalAdventureOneData>(_len1);}
		IntObjectMap<PersonalAdventureOneData> _dic1=functionDataMap;
		
		for(int _i1=_len1 - 1; _i1 >= 0; --_i1)
		{
			int _key;
			PersonalAdventureOneData _val;
			_key=stream.readInt();
			
			// The explicit cast throws InvalidCastException if the stream yields another type,
			// since this path has none of the fallback of the full reader.
			_val=(PersonalAdventureOneData)stream.readDataSimpleNotNull();
			
			_dic1.put(_key,_val);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			if(!functionDataMap.isEmpty())
			{
				int _nf1=functionDataMap.getFreeValue();
				int[] keys1=functionDataMap.getKeys();
				PersonalAdventureOneData[] values1=functionDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];if(k1!=_nf1)
					{
						PersonalAdventureOneData v1=values1[_i1];
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataSimpleNotNull(v1);
						}
						else
						{nullObjError("functionDataMapV");}
					}
				}
			}
		}
		else
		{nullObjError("functionDataMap");}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PersonalAdventurePartData))
			return;
		
		PersonalAdventurePartData mData=(PersonalAdventurePartData)data;
		
		functionDataMap=mData.functionDataMap;
	}
	
	/// <summary>
	/// Deep copy: a null source map leaves this map null before nullObjError is called, and a
	/// non-null one is copied entry by entry.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PersonalAdventurePartData))
			return;
		
		PersonalAdventurePartData mData=(PersonalAdventurePartData)data;
		
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				// Clearing first removes keys absent from the source, so after the copy this map
				// holds exactly the source keys.
				functionDataMap.clear();
				functionDataMap.ensureCapacity(mData.functionDataMap.size());
			}
			else
			{functionDataMap=new IntObjectMap<PersonalAdventureOneData>(mData.functionDataMap.size());}
			IntObjectMap<PersonalAdventureOneData> dic1=functionDataMap;
			if(!mData.functionDataMap.isEmpty())
			{
				int nf1=mData.functionDataMap.getFreeValue();
				int[] keys1=mData.functionDataMap.getKeys();
				PersonalAdventureOneData[] values1=mData.functionDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PersonalAdventureOneData v1=values1[_i1];
						
						int k;
						PersonalAdventureOneData v;
						
						k=k1;
						
						if(v1!=null)
						{
							// The clone keeps this copy's values separate from the source's
							// objects.
							v=(PersonalAdventureOneData)v1.clone();
						}
						else
						{
							v=null;
							nullObjError("functionDataMapU");
						}
						
						dic1.put(k,v);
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
	/// Walks this map and looks each key up in the other; since sizes are checked equal first, a
	/// key present here but missing there gives a null lookup and returns false when this value is
	/// not null.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		PersonalAdventurePartData mData=(PersonalAdventurePartData)data;
		
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap==null)
				return false;
			if(functionDataMap.size()!=mData.functionDataMap.size())
			{return false;}
			IntObjectMap<PersonalAdventureOneData> dic1=mData.functionDataMap;
			if(!functionDataMap.isEmpty())
			{
				int nf1=functionDataMap.getFreeValue();
				int[] keys1=functionDataMap.getKeys();
				PersonalAdventureOneData[] values1=functionDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PersonalAdventureOneData v1=values1[_i1];
						PersonalAdventureOneData v2=dic1.get(k1);
						if(v2!=null)
						{
							if(v1==null)
								return false;
							if(!(v1.dataEquals(v2)))
							{return false;}
						}
						else if(v1!=null)
							return false;
					}
				}
			}
		}
		else if(functionDataMap!=null)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Writes a header like functionDataMap:Map&lt;int,PersonalAdventureOneData&gt;(3), then inside
	/// braces one line per entry with the key, a colon and the value's own text, or
	/// PersonalAdventureOneData=null for a null value.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("functionDataMap");writer.sb.Append(':');writer.sb.Append("Map<int,PersonalAdventureOneData>");
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(functionDataMap.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!functionDataMap.isEmpty())
			{
				int nf1=functionDataMap.getFreeValue();
				int[] keys1=functionDataMap.getKeys();
				PersonalAdventureOneData[] values1=functionDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PersonalAdventureOneData v1=values1[_i1];
						writer.writeTabs();writer.sb.Append(k1);writer.sb.Append(':');
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{writer.sb.Append("PersonalAdventureOneData=null");}
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{writer.sb.Append("=null");}
		writer.writeEnter();
	}
	
	/// <summary>
	/// Starts with an empty map so the write methods find a non-null map.
	/// </summary>
	public override void initDefault()
	{
		functionDataMap=new IntObjectMap<PersonalAdventureOneData>();
	}
	
	/// <summary>
	/// Sets the map to null; nothing is returned to the pool.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		functionDataMap=null;
	}
}
