/*
 * Holds a map from int keys, database types per the field comment, to PhasedAwardFunOneData values
 * and implements the BaseData read, write, copy, compare, print, default and release hooks over
 * it. Reading clears or creates the map and puts one entry per pair read; writing emits the size
 * and then each key and value. Full and simple formats differ only in the object markers around
 * the map and in the type check on each value, so each reader must see its own writer's output.
 */
using ShineEngine;

/// <summary>
/// 阶段冲榜表分部(policy.)(生成类,不要修改)
/// </summary>
public class PhasedAwardPartData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13180;
	
	/// <summary>
	/// 功能数据(key:databaseType(DatabaseType))
	/// </summary>
	public IntObjectMap<PhasedAwardFunOneData> funcDataMap;
	
	/// <summary>
	/// Records 13180 in the inherited _dataID field on construction.
	/// </summary>
	public PhasedAwardPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName() {return "PhasedAwardPartData";}
		
	/// <summary>
	/// Reads the length, prepares the map, then reads that many key and value pairs before closing
	/// the object at the offset from startReadObj.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj()/*Map*/;
		int _len1=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(_len1);
		}
		else
		{funcDataMap=new IntObjectMap<PhasedAwardFunOneData>(_len1);}
		IntObjectMap<PhasedAwardFunOneData> _dic1=funcDataMap;
		
		for(int _i1=_len1 - 1; _i1 >= 0; --_i1)
		{
			int _key;
			PhasedAwardFunOneData _val;
			_key=stream.readInt();
			
			{
				// Keeps an exact or subtype match as read; a base-type object is shadow-copied
				// into a fresh PhasedAwardFunOneData, and any unrelated type goes to
				// throwTypeReadError.
				BaseData _obj2=stream.readDataFullNotNull();
				if(_obj2!=null)
				{
					if(_obj2 is PhasedAwardFunOneData) {_val=(PhasedAwardFunOneData)_obj2;}
					else
					{
						_val=new PhasedAwardFunOneData();
						if(!_obj2.GetType().IsAssignableFrom(typeof(PhasedAwardFunOneData))) {stream.throwTypeReadError(typeof(PhasedAwardFunOneData),_obj2.GetType());}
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
		int _off1=stream.startWriteObj()/*Map*/;
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int _nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PhasedAwardFunOneData[] values1=funcDataMap.getValues();
				// Iterates the backing key array from its last slot and skips slots holding the
				// free value; the size written above must equal the number of keys that pass this
				// check, because the reader runs that many passes.
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];if(k1!=_nf1)
					{
						PhasedAwardFunOneData v1=values1[_i1];
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataFullNotNull(v1);
						}
						else
						{nullObjError("funcDataMapV");}
					}
				}
			}
		}
		else
		{nullObjError("funcDataMap");}
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// No startReadObj marker here, matching toWriteBytesSimple, which writes none.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len1=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(_len1);
		}
		else
		{funcDataMap=new IntObjectMap<PhasedAwardFunOneData>(_len1);}
		IntObjectMap<PhasedAwardFunOneData> _dic1=funcDataMap;
		
		for(int _i1=_len1 - 1; _i1 >= 0; --_i1)
		{
			int _key;
			PhasedAwardFunOneData _val;
			_key=stream.readInt();
			
			_val=(PhasedAwardFunOneData)stream.readDataSimpleNotNull();
			
			_dic1.put(_key,_val);
		}
	}
	
	/// <summary>
	/// Mirrors toWriteBytesFull without the object wrapper and with the simple value encoding.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int _nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PhasedAwardFunOneData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];if(k1!=_nf1)
					{
						PhasedAwardFunOneData v1=values1[_i1];
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataSimpleNotNull(v1);
						}
						else
						{nullObjError("funcDataMapV");}
					}
				}
			}
		}
		else
		{nullObjError("funcDataMap");}
	}
	
	/// <summary>
	/// Shares the source's map object instead of copying it, so both instances see the same
	/// entries.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PhasedAwardPartData))
			return;
		
		PhasedAwardPartData mData=(PhasedAwardPartData)data;
		
		funcDataMap=mData.funcDataMap;
	}
	
	/// <summary>
	/// Gives this object a separate map holding clones of the source values, reusing an existing
	/// map after clearing it.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PhasedAwardPartData))
			return;
		
		PhasedAwardPartData mData=(PhasedAwardPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{funcDataMap=new IntObjectMap<PhasedAwardFunOneData>(mData.funcDataMap.size());}
			IntObjectMap<PhasedAwardFunOneData> dic1=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
				int nf1=mData.funcDataMap.getFreeValue();
				int[] keys1=mData.funcDataMap.getKeys();
				PhasedAwardFunOneData[] values1=mData.funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PhasedAwardFunOneData v1=values1[_i1];
						
						int k;
						PhasedAwardFunOneData v;
						
						k=k1;
						
						if(v1!=null)
						{
							v=(PhasedAwardFunOneData)v1.clone();
						}
						else
						{
							v=null;
							nullObjError("funcDataMapU");
						}
						
						dic1.put(k,v);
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
	/// Requires a PhasedAwardPartData argument, as the cast has no check.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		PhasedAwardPartData mData=(PhasedAwardPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			// Equal sizes mean that finding every key of this map in the other with equal values
			// is enough; for example maps holding keys 1 and 2 versus keys 1 and 3 fail when key 2
			// finds no value.
			if(funcDataMap.size()!=mData.funcDataMap.size())
			{return false;}
			IntObjectMap<PhasedAwardFunOneData> dic1=mData.funcDataMap;
			if(!funcDataMap.isEmpty())
			{
				int nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PhasedAwardFunOneData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PhasedAwardFunOneData v1=values1[_i1];
						PhasedAwardFunOneData v2=dic1.get(k1);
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
		else if(funcDataMap!=null)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Output uses the field name, the map type, the entry count in parentheses and then braced
	/// key:value lines, or =null when the map itself is null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("funcDataMap");writer.sb.Append(':');writer.sb.Append("Map<int,PhasedAwardFunOneData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(funcDataMap.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PhasedAwardFunOneData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PhasedAwardFunOneData v1=values1[_i1];
						writer.writeTabs();writer.sb.Append(k1);writer.sb.Append(':');
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{writer.sb.Append("PhasedAwardFunOneData=null");}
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
	/// Gives a new empty map, which the writers require to be non-null.
	/// </summary>
	public override void initDefault()
	{
		funcDataMap=new IntObjectMap<PhasedAwardFunOneData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
	}
}
