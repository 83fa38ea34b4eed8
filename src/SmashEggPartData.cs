/*
 * Holds one map from an int function key to SmashEggFunOneData and gives it the BaseData hooks:
 * full and simple binary forms, shallow and deep copy, equality, a text dump, defaults and
 * release. Writers emit the entry count and then key and value pairs, and readers take the count
 * and loop that many times, so the two sides must stay in step. All traversals read the map's key
 * and value arrays backwards and ignore slots whose key equals the map's free value.
 */
using ShineEngine;

/// <summary>
/// 砸蛋数据分片
/// </summary>
public class SmashEggPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13172;
	
	/** 玩法数据(根据玩法id区分)(key:functionID) */
	public IntObjectMap<SmashEggFunOneData> funcDataMap;
	
	public SmashEggPartData()
	{
		_dataID=SmashEggPartData.dataID;
	}
	
	public override string getDataClassName()
	{
		return "SmashEggPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj and endReadObj frame the full form, and the offset from the first must
		// reach the second.
		int _off1_=stream.startReadObj();
		
		int funcDataMapLen=stream.readLen();
		
		// A present map is cleared and grown to the count, so its instance is kept and anyone
		// sharing it sees the new entries. A null map is built with the count as its capacity.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<SmashEggFunOneData>(funcDataMapLen);
		}
		
		IntObjectMap<SmashEggFunOneData> funcDataMapT=funcDataMap;
		
		// Runs exactly funcDataMapLen times, and a count of zero leaves the map empty.
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			SmashEggFunOneData funcDataMapV;
			
			funcDataMapK=stream.readInt();
			
			BaseData funcDataMap_funcDataMapV=stream.readDataFullNotNull();
			if(funcDataMap_funcDataMapV!=null)
			{
				// A value already of type SmashEggFunOneData is put in the map directly.
				if(funcDataMap_funcDataMapV is SmashEggFunOneData)
				{
					funcDataMapV=(SmashEggFunOneData)funcDataMap_funcDataMapV;
				}
				else
				{
					// Any other value must have a type that SmashEggFunOneData is assignable to,
					// else throwTypeReadError is called. Its fields are then shallow-copied into a
					// new SmashEggFunOneData.
					funcDataMapV=new SmashEggFunOneData();
					if(!funcDataMap_funcDataMapV.GetType().IsAssignableFrom(typeof(SmashEggFunOneData)))
					{
						stream.throwTypeReadError(typeof(SmashEggFunOneData),funcDataMap_funcDataMapV.GetType());
					}
					funcDataMapV.shadowCopy(funcDataMap_funcDataMapV);
				}
			}
			else
			{
				funcDataMapV=null;
			}
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		stream.endReadObj(_off1_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		if(funcDataMap!=null)
		{
			// The reader loops size() times, so the pairs written below must number exactly
			// size(). Each pair is written key, then value.
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				SmashEggFunOneData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					// Keys equal to getFreeValue() mark slots that are skipped.
					if(funcDataMapU!=funcDataMapF)
					{
						SmashEggFunOneData funcDataMapW=funcDataMapV[funcDataMapI];
						
						stream.writeInt(funcDataMapU);
						if(funcDataMapW!=null)
						{
							stream.writeDataFullNotNull(funcDataMapW);
						}
						else
						{
							// nullObjError is called in place of writing a null value.
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			// No count is written for a null map, only the nullObjError call.
			nullObjError("funcDataMap");
		}
		stream.endWriteObj(_off1_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Simple layout: the same count and pairs as the full form, without object markers.
		int funcDataMapLen=stream.readLen();
		
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<SmashEggFunOneData>(funcDataMapLen);
		}
		
		IntObjectMap<SmashEggFunOneData> funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			SmashEggFunOneData funcDataMapV;
			
			funcDataMapK=stream.readInt();
			
			// Plain cast to SmashEggFunOneData, without the full reader's type check and copy
			// fallback.
			funcDataMapV=(SmashEggFunOneData)stream.readDataSimpleNotNull();
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				SmashEggFunOneData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						SmashEggFunOneData funcDataMapW=funcDataMapV[funcDataMapI];
						
						stream.writeInt(funcDataMapU);
						if(funcDataMapW!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMapW);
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
		// A source of another type is ignored.
		if(!(data is SmashEggPartData))
			return;
		
		SmashEggPartData mData=(SmashEggPartData)data;
		
		// Shallow copy: both objects hold the same map, so edits through one show in the other.
		funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is SmashEggPartData))
			return;
		
		SmashEggPartData mData=(SmashEggPartData)data;
		
		// Deep copy: this map is reused or created at the source's size, and every value is
		// cloned, so no SmashEggFunOneData is shared.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<SmashEggFunOneData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<SmashEggFunOneData> funcDataMapT=funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int funcDataMapF=mData.funcDataMap.getFreeValue();
				int[] funcDataMapK=mData.funcDataMap.getKeys();
				SmashEggFunOneData[] funcDataMapV=mData.funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						SmashEggFunOneData funcDataMapW=funcDataMapV[funcDataMapI];
						
						int funcDataMapK2=funcDataMapU;
						SmashEggFunOneData funcDataMapV2;
						
						if(funcDataMapW!=null)
						{
							funcDataMapV2=(SmashEggFunOneData)funcDataMapW.clone();
						}
						else
						{
							funcDataMapV2=null;
							// A null source value is put as null after nullObjError.
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMapK2,funcDataMapV2);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null as well, and nullObjError is called.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Assumes data is a SmashEggPartData, because the cast is unchecked.
		SmashEggPartData mData=(SmashEggPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			// Different sizes fail at once. Otherwise each own entry is compared with the other
			// map's value for the same key. For example, {3:x} against {3:y} is equal only when
			// x.dataEquals(y), and {3:x} against {3:null} is not equal.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<SmashEggFunOneData> funcDataMapT1=mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				SmashEggFunOneData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						SmashEggFunOneData funcDataMapW=funcDataMapV[funcDataMapI];
						
						SmashEggFunOneData funcDataMapT2=funcDataMapT1.get(funcDataMapU);
						if(funcDataMapT2!=null)
						{
							if(funcDataMapW==null)
								return false;
							if(!funcDataMapW.dataEquals(funcDataMapT2))
								return false;
						}
						else
						{
							if(funcDataMapW!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// Both maps null counts as equal.
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Output looks like funcDataMap:Map<int,SmashEggFunOneData>(1), a line break and a brace,
		// one "key:" line per entry with the value's dump, and a closing brace. A null map prints
		// =null instead.
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,SmashEggFunOneData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				SmashEggFunOneData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						SmashEggFunOneData funcDataMapW=funcDataMapV[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapU);
						writer.sb.Append(':');
						if(funcDataMapW!=null)
						{
							funcDataMapW.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("SmashEggFunOneData=null");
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
		// An empty map from the start keeps the writers off the nullObjError branch.
		funcDataMap=new IntObjectMap<SmashEggFunOneData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Clears only the map reference.
		funcDataMap=null;
	}
}
