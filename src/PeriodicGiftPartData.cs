/*
 * Keeps one map from int keys to PeriodicGiftData values, the key being a function type per the
 * field comment, and implements the BaseData hooks that read, write, copy, compare, print and
 * reset it. Both byte formats put the entry count first and then one key and value per entry. The
 * full format also wraps the map in start and end object markers, so data must be read back in the
 * format it was written. Every hook acts on funcDataMap alone.
 */
using ShineEngine;

/// <summary>
/// 活动节日配置表分部(policy.)(生成类,不要修改)
/// </summary>
public class PeriodicGiftPartData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13217;
	
	/// <summary>
	/// 功能数据字典:key:功能类型(FunctionType)
	/// </summary>
	public IntObjectMap<PeriodicGiftData> funcDataMap;
	
	/// <summary>
	/// Stores this type's ID in the inherited _dataID field, so each new instance carries 13217.
	/// </summary>
	public PeriodicGiftPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName() {return "PeriodicGiftPartData";}
		
	/// <summary>
	/// Clears and resizes an existing map instead of replacing it, so anything holding that map
	/// sees the new contents; endReadObj must receive the offset taken by startReadObj.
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
		{funcDataMap=new IntObjectMap<PeriodicGiftData>(_len1);}
		IntObjectMap<PeriodicGiftData> _dic1=funcDataMap;
		
		// Counts down only to run the loop once per entry; for a length of 3 it runs with 2, 1 and
		// 0, each pass reading one int key and then one value.
		for(int _i1=_len1 - 1; _i1 >= 0; --_i1)
		{
			int _key;
			PeriodicGiftData _val;
			_key=stream.readInt();
			
			{
				BaseData _obj2=stream.readDataFullNotNull();
				if(_obj2!=null)
				{
					if(_obj2 is PeriodicGiftData) {_val=(PeriodicGiftData)_obj2;}
					else
					{
						_val=new PeriodicGiftData();
						// Reached only when the read object is not a PeriodicGiftData; it is
						// accepted only if its type is a base of PeriodicGiftData, in which case a
						// new instance is filled from it by shadowCopy, otherwise
						// throwTypeReadError gets both types.
						if(!_obj2.GetType().IsAssignableFrom(typeof(PeriodicGiftData))) {stream.throwTypeReadError(typeof(PeriodicGiftData),_obj2.GetType());}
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
				// Slots whose key equals the map's free value are skipped, so only the other keys
				// are written, walking the backing arrays from the end.
				int _nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PeriodicGiftData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];if(k1!=_nf1)
					{
						PeriodicGiftData v1=values1[_i1];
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
	/// Same count-then-pairs layout as the full reader, but with no object wrapper and a direct
	/// cast of each value, so it must only read output of toWriteBytesSimple.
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
		{funcDataMap=new IntObjectMap<PeriodicGiftData>(_len1);}
		IntObjectMap<PeriodicGiftData> _dic1=funcDataMap;
		
		for(int _i1=_len1 - 1; _i1 >= 0; --_i1)
		{
			int _key;
			PeriodicGiftData _val;
			_key=stream.readInt();
			
			_val=(PeriodicGiftData)stream.readDataSimpleNotNull();
			
			_dic1.put(_key,_val);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int _nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PeriodicGiftData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];if(k1!=_nf1)
					{
						PeriodicGiftData v1=values1[_i1];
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
	/// Takes the other object's map reference itself, so both objects then share one map and a
	/// change through either shows in both; any other type leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PeriodicGiftPartData))
			return;
		
		PeriodicGiftPartData mData=(PeriodicGiftPartData)data;
		
		funcDataMap=mData.funcDataMap;
	}
	
	/// <summary>
	/// Unlike toShadowCopy, fills this object's own map with a clone of each source value, so later
	/// changes to source entries do not reach this copy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PeriodicGiftPartData))
			return;
		
		PeriodicGiftPartData mData=(PeriodicGiftPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{funcDataMap=new IntObjectMap<PeriodicGiftData>(mData.funcDataMap.size());}
			IntObjectMap<PeriodicGiftData> dic1=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
				int nf1=mData.funcDataMap.getFreeValue();
				int[] keys1=mData.funcDataMap.getKeys();
				PeriodicGiftData[] values1=mData.funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PeriodicGiftData v1=values1[_i1];
						
						int k;
						PeriodicGiftData v;
						
						k=k1;
						
						if(v1!=null)
						{
							v=(PeriodicGiftData)v1.clone();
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
	/// Casts without a type check, so callers must pass a PeriodicGiftPartData; equal sizes plus a
	/// matching value in the other map for each key here give true, and for example two null maps
	/// give true while one null map gives false.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		PeriodicGiftPartData mData=(PeriodicGiftPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			if(funcDataMap.size()!=mData.funcDataMap.size())
			{return false;}
			IntObjectMap<PeriodicGiftData> dic1=mData.funcDataMap;
			if(!funcDataMap.isEmpty())
			{
				int nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PeriodicGiftData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PeriodicGiftData v1=values1[_i1];
						PeriodicGiftData v2=dic1.get(k1);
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
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("funcDataMap");writer.sb.Append(':');writer.sb.Append("Map<int,PeriodicGiftData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(funcDataMap.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int nf1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				PeriodicGiftData[] values1=funcDataMap.getValues();
				for(int _i1=keys1.Length - 1; _i1 >= 0; --_i1)
				{
					int k1=keys1[_i1];
					if(k1!=nf1)
					{
						PeriodicGiftData v1=values1[_i1];
						writer.writeTabs();writer.sb.Append(k1);writer.sb.Append(':');
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{writer.sb.Append("PeriodicGiftData=null");}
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
	
	public override void initDefault()
	{
		funcDataMap=new IntObjectMap<PeriodicGiftData>();
	}
	
	/// <summary>
	/// Only drops the map reference; the entries are not handed to the pool here.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
	}
}
