/*
 * Holds an int-keyed map of FlopCardsData and moves it between memory, byte streams, copies and
 * text. Each writer emits a length followed by key/value pairs, and the matching reader consumes
 * exactly that layout. Readers reuse the existing map when there is one. toShadowCopy shares the
 * source map instance, while toCopy rebuilds it with cloned values. toDataEquals compares the maps
 * entry by entry, and initDefault and toRelease create or drop the map.
 */
using ShineEngine;

public class FlopCardsPartData:BaseData
{
	/** funcDataMap */
	public IntObjectMap<FlopCardsData> funcDataMap;
	
	/** 数据类型ID */
	public const int dataID=13186;
	
	/// <summary>
	/// Stamps the instance with the dataID constant through the inherited _dataID field.
	/// </summary>
	public FlopCardsPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FlopCardsPartData";
	}
	
	/// <summary>
	/// Full-format read: the field body sits between startReadObj and endReadObj, with the offset
	/// returned by the first call handed to the second, so every field read must stay inside that
	/// pair.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		int funcDataMapSize;
		funcDataMapSize=stream.readLen();
		
		// Reusing the existing map keeps its identity, so an object that shares it through
		// toShadowCopy sees the newly read entries; clear drops the old ones first.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapSize);
		}
		else
		{
			funcDataMap=new IntObjectMap<FlopCardsData>(funcDataMapSize);
		}
		
		IntObjectMap<FlopCardsData> funcDataMapT=funcDataMap;
		
		// The countdown only repeats the body funcDataMapSize times; because entries land in a
		// map, their order on the stream is irrelevant, and a size of 0 leaves the map empty.
		for(int funcDataMapI=funcDataMapSize-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			
			FlopCardsData funcDataMapV;
			
			BaseData funcDataMapV1U=stream.readDataFullNotNull();
			
			if(funcDataMapV1U!=null)
			{
				// An exact FlopCardsData is stored as is. Otherwise the runtime type must be one
				// that FlopCardsData is assignable to, or throwTypeReadError is called. A new
				// FlopCardsData is then filled from the object by shadowCopy, so the stored value
				// is a FlopCardsData or null.
				if(funcDataMapV1U is FlopCardsData)
				{
					funcDataMapV=(FlopCardsData)funcDataMapV1U;
				}
				else
				{
					funcDataMapV=new FlopCardsData();
					
					if(!funcDataMapV1U.GetType().IsAssignableFrom(typeof(FlopCardsData)))
					{
						stream.throwTypeReadError(typeof(FlopCardsData),funcDataMapV1U.GetType());
					}
					
					funcDataMapV.shadowCopy(funcDataMapV1U);
				}
			}
			else
			{
				funcDataMapV=null;
			}
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Writes the layout toReadBytesFull expects: the size, then for each occupied entry the int
	/// key followed by the value in full form, all inside startWriteObj/endWriteObj.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				// Slots whose key equals the free value are skipped, so only occupied entries are
				// written and their count agrees with the size written above. In this loop
				// funcDataMapV holds the key and funcDataMapK the value.
				int funcDataMapFv;
				funcDataMapFv=funcDataMap.getFreeValue();
				
				int[] funcDataMapKeys=funcDataMap.getKeys();
				FlopCardsData[] funcDataMapValues=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapV=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapV!=funcDataMapFv)
					{
						FlopCardsData funcDataMapK=funcDataMapValues[funcDataMapI];
						
						stream.writeInt(funcDataMapV);
						
						if(funcDataMapK!=null)
						{
							stream.writeDataFullNotNull(funcDataMapK);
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
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Simple-format read with no object bracket. Each value is cast directly to FlopCardsData, so
	/// any other non-null type on the stream raises InvalidCastException instead of being converted
	/// as in the full reader.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcDataMapSize;
		funcDataMapSize=stream.readLen();
		
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapSize);
		}
		else
		{
			funcDataMap=new IntObjectMap<FlopCardsData>(funcDataMapSize);
		}
		
		IntObjectMap<FlopCardsData> funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=funcDataMapSize-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			
			FlopCardsData funcDataMapV;
			
			funcDataMapV=(FlopCardsData)stream.readDataSimpleNotNull();
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
	}
	
	/// <summary>
	/// Mirror of toReadBytesSimple: the same size-then-pairs layout as the full writer, but values
	/// go through writeDataSimpleNotNull and there is no startWriteObj bracket.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapFv;
				funcDataMapFv=funcDataMap.getFreeValue();
				
				int[] funcDataMapKeys=funcDataMap.getKeys();
				FlopCardsData[] funcDataMapValues=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapV=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapV!=funcDataMapFv)
					{
						FlopCardsData funcDataMapK=funcDataMapValues[funcDataMapI];
						
						stream.writeInt(funcDataMapV);
						
						if(funcDataMapK!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMapK);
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
	/// Assigns the reference only, so both objects share one map and a change made through either
	/// is visible through both; data of another type is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FlopCardsPartData))
			return;
		
		FlopCardsPartData mData=(FlopCardsPartData)data;
		
		funcDataMap=mData.funcDataMap;
	}
	
	/// <summary>
	/// Deep copy: the map is cleared, or created at the source size, and then refilled with a clone
	/// of each source value, so later edits to the source entries do not reach this object.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FlopCardsPartData))
			return;
		
		FlopCardsPartData mData=(FlopCardsPartData)data;
		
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
				funcDataMap=new IntObjectMap<FlopCardsData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<FlopCardsData> funcDataMapT=funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int mDatafuncDataMapFreeValue=mData.funcDataMap.getFreeValue();
				int[] funcDataMapKeys=mData.funcDataMap.getKeys();
				FlopCardsData[] funcDataMapValues=mData.funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapKU=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapKU!=mDatafuncDataMapFreeValue)
					{
						FlopCardsData funcDataMapVU=funcDataMapValues[funcDataMapI];
						
						int funcDataMapK=funcDataMapKU;
						FlopCardsData funcDataMapV;
						
						if(funcDataMapVU!=null)
						{
							funcDataMapV=(FlopCardsData)funcDataMapVU.clone();
						}
						else
						{
							funcDataMapV=null;
							// If nullObjError returns, the key is still stored, paired with null.
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMapK,funcDataMapV);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null too, rather than keeping the old contents.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	/// <summary>
	/// The caller must pass a FlopCardsPartData, because the cast is unchecked and throws
	/// InvalidCastException for any other type.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		FlopCardsPartData mData=(FlopCardsPartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
			{
				return false;
			}
			
			// Equal sizes are checked first. Then each key of this map is looked up in the other
			// and the values are compared with dataEquals. A null on either side matches only a
			// null on the other.
			if(funcDataMap.size()!=mData.funcDataMap.size())
			{
				return false;
			}
			
			IntObjectMap<FlopCardsData> funcDataMapU=mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapFreeValue=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();
				FlopCardsData[] funcDataMapValues=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapK!=funcDataMapFreeValue)
					{
						FlopCardsData funcDataMapV=funcDataMapValues[funcDataMapI];
						
						FlopCardsData funcDataMapV2;
						funcDataMapV2=funcDataMapU.get(funcDataMapK);
						
						if(funcDataMapV2!=null)
						{
							if(funcDataMapV==null)
							{
								return false;
							}
							
							if(!funcDataMapV.dataEquals(funcDataMapV2))
							{
								return false;
							}
						}
						else if(funcDataMapV!=null)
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
	/// Renders a readable dump such as funcDataMap:Map&lt;int,FlopCardsData&gt;(2) followed by a
	/// braced block of key:value lines, or funcDataMap:Map&lt;int,FlopCardsData&gt;=null when the
	/// map is null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//funcDataMap
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,FlopCardsData>");
		
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapFreeValue=funcDataMap.getFreeValue();
				
				int[] funcDataMapKeys=funcDataMap.getKeys();
				FlopCardsData[] funcDataMapValues=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapV=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapV!=funcDataMapFreeValue)
					{
						FlopCardsData funcDataMapK=funcDataMapValues[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapV);
						writer.sb.Append(':');
						
						if(funcDataMapK!=null)
						{
							funcDataMapK.writeDataString(writer);
						}
						else
						{
							// A null value prints a marker here instead of going through
							// nullObjError as the byte writers do.
							writer.sb.Append("FlopCardsData=null");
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
	/// Starts with an empty map so the writers have something to serialise.
	/// </summary>
	public override void initDefault()
	{
		funcDataMap=new IntObjectMap<FlopCardsData>();
	}
	
	/// <summary>
	/// Drops the map reference; the pool argument is not used here.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
	}
}
