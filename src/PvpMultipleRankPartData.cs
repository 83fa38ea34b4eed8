/*
 * Holds one map from an int function key to PvpMultipleRankData and implements the BaseData hooks
 * for it: full and simple binary read and write, shallow and deep copy, structural equality, a
 * readable dump, defaults and release. Each reader mirrors its writer, taking a count and then
 * that many key and value pairs, so a change to the layout on one side must be made on the other.
 * Every walk over the map runs through the backing key and value arrays from the last index to the
 * first and skips slots whose key equals the map's free value.
 */
using ShineEngine;

/// <summary>
/// 跨服战(多数据池)排行数据分片
/// </summary>
public class PvpMultipleRankPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13207;
	
	/** 玩法排行数据(key:functionID) */
	public IntObjectMap<PvpMultipleRankData> funcDataMap;
	
	public PvpMultipleRankPartData()
	{
		// Tags the instance with this class's dataID constant.
		_dataID=PvpMultipleRankPartData.dataID;
	}
	
	public override string getDataClassName()
	{
		return "PvpMultipleRankPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the object between startReadObj and endReadObj, and the offset
		// returned by the first must be handed to the second.
		int _off1_=stream.startReadObj();
		
		// The count is the size() written by toWriteBytesFull, so exactly that many key and value
		// pairs follow.
		int funcDataMapLen=stream.readLen();
		
		// An existing map is cleared and sized for the incoming count instead of being replaced,
		// so anything holding this same map instance sees the new contents. A null map is created
		// with the count as its capacity.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<PvpMultipleRankData>(funcDataMapLen);
		}
		
		IntObjectMap<PvpMultipleRankData> funcDataMapT=funcDataMap;
		
		// Counting down only runs the body funcDataMapLen times and the index is not used. With a
		// count of zero the map stays empty.
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			PvpMultipleRankData funcDataMapV;
			
			funcDataMapK=stream.readInt();
			
			BaseData funcDataMap_funcDataMapV=stream.readDataFullNotNull();
			if(funcDataMap_funcDataMapV!=null)
			{
				// A value that is already a PvpMultipleRankData is stored as it is.
				if(funcDataMap_funcDataMapV is PvpMultipleRankData)
				{
					funcDataMapV=(PvpMultipleRankData)funcDataMap_funcDataMapV;
				}
				else
				{
					// Otherwise a fresh PvpMultipleRankData is made. The read type must be
					// PvpMultipleRankData or a base of it, or throwTypeReadError is called, and
					// the read object's fields are then shallow-copied into the fresh instance.
					funcDataMapV=new PvpMultipleRankData();
					if(!funcDataMap_funcDataMapV.GetType().IsAssignableFrom(typeof(PvpMultipleRankData)))
					{
						stream.throwTypeReadError(typeof(PvpMultipleRankData),funcDataMap_funcDataMapV.GetType());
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
			// size() is the count the reader loops over, so the number of pairs emitted below must
			// equal it. Each pair is written key first, then value.
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				PvpMultipleRankData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					// Slots whose key equals getFreeValue() are treated as unused and produce no
					// output.
					if(funcDataMapU!=funcDataMapF)
					{
						PvpMultipleRankData funcDataMapW=funcDataMapV[funcDataMapI];
						
						stream.writeInt(funcDataMapU);
						if(funcDataMapW!=null)
						{
							stream.writeDataFullNotNull(funcDataMapW);
						}
						else
						{
							// A null value is not written. nullObjError is called with the field
							// name instead.
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			// With a null map no count is written here, and nullObjError is called instead.
			nullObjError("funcDataMap");
		}
		stream.endWriteObj(_off1_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same count-then-pairs layout as the full form, but without the start and end markers.
		int funcDataMapLen=stream.readLen();
		
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<PvpMultipleRankData>(funcDataMapLen);
		}
		
		IntObjectMap<PvpMultipleRankData> funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			PvpMultipleRankData funcDataMapV;
			
			funcDataMapK=stream.readInt();
			
			// Values are cast straight to PvpMultipleRankData, with no type check or shadow-copy
			// fallback as in the full reader.
			funcDataMapV=(PvpMultipleRankData)stream.readDataSimpleNotNull();
			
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
				PvpMultipleRankData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						PvpMultipleRankData funcDataMapW=funcDataMapV[funcDataMapI];
						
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
		// An object of another type is ignored and leaves this instance unchanged.
		if(!(data is PvpMultipleRankPartData))
			return;
		
		PvpMultipleRankPartData mData=(PvpMultipleRankPartData)data;
		
		// Only the reference is copied, so both objects share one map afterwards and a change made
		// through either is seen by the other.
		funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpMultipleRankPartData))
			return;
		
		PvpMultipleRankPartData mData=(PvpMultipleRankPartData)data;
		
		// Deep copy: the target map is cleared and reused when present, and each value is cloned,
		// so the two maps hold no PvpMultipleRankData instance in common.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<PvpMultipleRankData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<PvpMultipleRankData> funcDataMapT=funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int funcDataMapF=mData.funcDataMap.getFreeValue();
				int[] funcDataMapK=mData.funcDataMap.getKeys();
				PvpMultipleRankData[] funcDataMapV=mData.funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						PvpMultipleRankData funcDataMapW=funcDataMapV[funcDataMapI];
						
						int funcDataMapK2=funcDataMapU;
						PvpMultipleRankData funcDataMapV2;
						
						if(funcDataMapW!=null)
						{
							funcDataMapV2=(PvpMultipleRankData)funcDataMapW.clone();
						}
						else
						{
							funcDataMapV2=null;
							// A null source value is stored as null after nullObjError is called.
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMapK2,funcDataMapV2);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too, followed by nullObjError.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Assumes data is a PvpMultipleRankPartData, because there is no type check before the
		// cast as there is in the copy methods.
		PvpMultipleRankPartData mData=(PvpMultipleRankPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			// Equal sizes plus a match for every own entry, looked up by key in the other map,
			// decide the result. For example, own {5:a} and other {5:b} are equal only if
			// a.dataEquals(b), while own {5:a} against other {5:null} returns false.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<PvpMultipleRankData> funcDataMapT1=mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				PvpMultipleRankData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						PvpMultipleRankData funcDataMapW=funcDataMapV[funcDataMapI];
						
						PvpMultipleRankData funcDataMapT2=funcDataMapT1.get(funcDataMapU);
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
			// Two null maps count as equal, but a null map against a non-null one does not.
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints, for example, funcDataMap:Map<int,PvpMultipleRankData>(2), then a line break and
		// a brace, then one "key:" line per entry with the value's own dump, then a closing brace.
		// A null map prints =null after the type instead.
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,PvpMultipleRankData>");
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
				PvpMultipleRankData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapU=funcDataMapK[funcDataMapI];
					if(funcDataMapU!=funcDataMapF)
					{
						PvpMultipleRankData funcDataMapW=funcDataMapV[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapU);
						writer.sb.Append(':');
						if(funcDataMapW!=null)
						{
							funcDataMapW.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PvpMultipleRankData=null");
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
		// Starting with an empty map lets a fresh object take the count branch of the writers
		// instead of reaching nullObjError.
		funcDataMap=new IntObjectMap<PvpMultipleRankData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Only the map reference is cleared here.
		funcDataMap=null;
	}
}
