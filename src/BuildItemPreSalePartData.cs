/*
 * Holds a map from int keys to BuildItemPreSaleFunOneData values and fills in the BaseData hooks
 * to serialize, copy, compare, print and reset it. Both read paths either clear and reuse the
 * current map or create one sized to the length read, then put that many key/value pairs. Both
 * write paths emit the count and then each occupied slot as key plus value, skipping slots whose
 * key equals the map's free-value marker. The full format brackets the content with start/end
 * object calls and accepts a base-type object by shadow-copying it into a new instance. A null map
 * or value met while writing or copying is reported through nullObjError.
 */
using ShineEngine;

/// <summary>
/// 预拆建组件数据
/// </summary>
public class BuildItemPreSalePartData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13178;
	
	/// <summary>
	/// 功能数据
	/// </summary>
	public IntObjectMap<BuildItemPreSaleFunOneData> funcDataMap;
	
	public BuildItemPreSalePartData()
	{
		// Stores the type constant in the base field so the base class can tell which data type
		// this instance is.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BuildItemPreSalePartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here must be handed to endReadObj once all pairs are read.
		int _off1_=stream.startReadObj();
		
		int len=stream.readLen();
		// Reusing the existing map keeps the same instance for any holder of the reference, but
		// its old entries are dropped.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(len);
			
		}
		else
		{
			funcDataMap=new IntObjectMap<BuildItemPreSaleFunOneData>(len);
		}
		
		IntObjectMap<BuildItemPreSaleFunOneData> funcDataMapT=funcDataMap;
		// Runs exactly len times; order does not matter because each pair is put by key, so a
		// repeated key leaves only its last value.
		for(int i=len-1;i>=0;--i)
		{
			int k1;
			BuildItemPreSaleFunOneData v1;
			
			k1=stream.readInt();
			
			BaseData _temp_v1_=stream.readDataFullNotNull();
			
			if(_temp_v1_==null)
			{
				v1=null;
			}
			else
			{
				if(_temp_v1_ is BuildItemPreSaleFunOneData)
				{
					v1=(BuildItemPreSaleFunOneData)_temp_v1_;
				}
				else
				{
					v1=new BuildItemPreSaleFunOneData();
					// Passes only when the stored object's type is BuildItemPreSaleFunOneData or a
					// base of it; the shared fields are then shadow-copied into the fresh
					// instance.
					if(!_temp_v1_.GetType().IsAssignableFrom(typeof(BuildItemPreSaleFunOneData)))
					{
						stream.throwTypeReadError(typeof(BuildItemPreSaleFunOneData),_temp_v1_.GetType());
					}
					v1.shadowCopy(_temp_v1_);
				}
			}
			
			funcDataMapT.put(k1,v1);
		}
		
		stream.endReadObj(_off1_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				// keys1 is the raw slot array, so its length can exceed size(); slots holding the
				// free value are empty and are skipped.
				int _freeIndex_=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				int k1;
				BuildItemPreSaleFunOneData v1;
				
				BuildItemPreSaleFunOneData[] values1=funcDataMap.getValues();
				for(int i=keys1.Length-1;i>=0;--i)
				{
					if((k1=keys1[i])!=_freeIndex_)
					{
						v1=values1[i];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataFullNotNull(v1);
						}
						else
						{
							// The key has already been written when a null value is reported.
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
		
		stream.endWriteObj(_off1_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(len);
			
		}
		else
		{
			funcDataMap=new IntObjectMap<BuildItemPreSaleFunOneData>(len);
		}
		
		IntObjectMap<BuildItemPreSaleFunOneData> funcDataMapT=funcDataMap;
		for(int i=len-1;i>=0;--i)
		{
			int k1;
			BuildItemPreSaleFunOneData v1;
			
			k1=stream.readInt();
			
			// The simple format casts directly, so an object of another type raises
			// InvalidCastException instead of being converted.
			v1=(BuildItemPreSaleFunOneData)stream.readDataSimpleNotNull();
			
			funcDataMapT.put(k1,v1);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int _freeIndex_=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				int k1;
				BuildItemPreSaleFunOneData v1;
				
				BuildItemPreSaleFunOneData[] values1=funcDataMap.getValues();
				for(int i=keys1.Length-1;i>=0;--i)
				{
					if((k1=keys1[i])!=_freeIndex_)
					{
						v1=values1[i];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataSimpleNotNull(v1);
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
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BuildItemPreSalePartData))
			return;
		
		BuildItemPreSalePartData mData=(BuildItemPreSalePartData)data;
		
		// The map instance itself is shared, so later edits through either object are seen by
		// both.
		funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is BuildItemPreSalePartData))
			return;
		
		BuildItemPreSalePartData mData=(BuildItemPreSalePartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<BuildItemPreSaleFunOneData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<BuildItemPreSaleFunOneData> funcDataMapT=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
				int _freeFuncDataMapIndex_=mData.funcDataMap.getFreeValue();
				int[] keysFuncDataMap=mData.funcDataMap.getKeys();
				int keyFuncDataMap;
				BuildItemPreSaleFunOneData valueFuncDataMap;
				BuildItemPreSaleFunOneData valueFuncDataMapT;
				
				BuildItemPreSaleFunOneData[] valuesFuncDataMap=mData.funcDataMap.getValues();
				for(int i=keysFuncDataMap.Length-1;i>=0;--i)
				{
					if((keyFuncDataMap=keysFuncDataMap[i])!=_freeFuncDataMapIndex_)
					{
						valueFuncDataMap=valuesFuncDataMap[i];
						
						
						if(valueFuncDataMap!=null)
						{
							// Each value is put as its clone() result rather than the source's own
							// reference.
							valueFuncDataMapT=(BuildItemPreSaleFunOneData)valueFuncDataMap.clone();
						}
						else
						{
							// A null source value is still put under its key as null after the
							// error is reported.
							valueFuncDataMapT=null;nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(keyFuncDataMap,valueFuncDataMapT);
					}
				}
			}
		}
		else
		{
			funcDataMap=null;nullObjError("funcDataMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		BuildItemPreSalePartData mData=(BuildItemPreSalePartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			// With equal sizes, checking every key of this map against the other is enough.
			// Example: {1:a, 2:b} against {1:a, 3:c} passes the size check, but get(2) on the
			// other map returns null while b is not null, so the result is false.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<BuildItemPreSaleFunOneData> funcDataMapT=mData.funcDataMap;
			if(!funcDataMap.isEmpty())
			{
				int _freeValueFuncDataMap=funcDataMap.getFreeValue();
				int[] keysFuncDataMap=funcDataMap.getKeys();
				int keyFuncDataMap;
				BuildItemPreSaleFunOneData valueFuncDataMap;
				BuildItemPreSaleFunOneData valueFuncDataMapT;
				
				BuildItemPreSaleFunOneData[] valuesFuncDataMap=funcDataMap.getValues();
				for(int i=keysFuncDataMap.Length-1;i>=0;--i)
				{
					if((keyFuncDataMap=keysFuncDataMap[i])!=_freeValueFuncDataMap)
					{
						valueFuncDataMap=valuesFuncDataMap[i];
						
						// get returns null for a missing key as well as for a stored null, so a
						// key missing on the other side matches a null value here.
						if((valueFuncDataMapT=funcDataMapT.get(keyFuncDataMap))!=null)
						{
							if(valueFuncDataMap==null)
								return false;
							
							if(!valueFuncDataMap.dataEquals(valueFuncDataMapT))
								return false;
						}
						else
						{
							if(valueFuncDataMap!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		// For two entries the text begins "funcDataMap:Map<int,BuildItemPreSaleFunOneData>(2)",
		// followed by a braced block with one "key:value" line per entry.
		writer.sb.Append("Map<int,BuildItemPreSaleFunOneData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int _freeValue1=funcDataMap.getFreeValue();
				int[] keys1=funcDataMap.getKeys();
				int k1;
				BuildItemPreSaleFunOneData v1;
				
				BuildItemPreSaleFunOneData[] values1=funcDataMap.getValues();
				for(int i=keys1.Length-1;i>=0;--i)
				{
					if((k1=keys1[i])!=_freeValue1)
					{
						v1=values1[i];
						
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BuildItemPreSaleFunOneData=null");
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
		// Starting with an empty map keeps the write and copy paths away from the null-map error.
		funcDataMap=new IntObjectMap<BuildItemPreSaleFunOneData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Only the reference is dropped; the entries themselves are not passed to the pool here.
		funcDataMap=null;
	}
}
