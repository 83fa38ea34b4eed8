/*
 * Carries an int-keyed map of ForestAdventureData and serialises, copies, compares and prints it.
 * The full and simple byte formats both store a count followed by key/value pairs, and each reader
 * must consume exactly what its writer produced. Shadow copy shares the map object, while deep
 * copy clones every value into a reused or new map.
 */
using ShineEngine;

public class ForestAdventurePartData:BaseData
{
	/** funcMap */
	public IntObjectMap<ForestAdventureData> funcMap;
	
	/** 数据类型ID */
	public const int dataID=13228;
	
	/// <summary>
	/// Records the dataID constant in the inherited _dataID field.
	/// </summary>
	public ForestAdventurePartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ForestAdventurePartData";
	}
	
	/// <summary>
	/// Reads the full format inside a startReadObj/endReadObj pair, whose returned offset must be
	/// passed back unchanged.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		int funcMapSize;
		funcMapSize=stream.readLen();
		
		// The existing map is cleared and grown instead of replaced, so holders of the same
		// reference see the new entries.
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapSize);
		}
		else
		{
			funcMap=new IntObjectMap<ForestAdventureData>(funcMapSize);
		}
		
		IntObjectMap<ForestAdventureData> funcMapT=funcMap;
		
		// Runs funcMapSize times; the falling index only counts, since map insertion does not
		// depend on order.
		for(int funcMapI=funcMapSize-1;funcMapI>=0;--funcMapI)
		{
			int funcMapK;
			funcMapK=stream.readInt();
			
			ForestAdventureData funcMapV;
			
			BaseData funcMapV1U=stream.readDataFullNotNull();
			
			if(funcMapV1U!=null)
			{
				// Values of another type must be ones ForestAdventureData is assignable to, or
				// throwTypeReadError is raised. They are then shallow-copied into a new
				// ForestAdventureData, so the map never keeps the foreign object itself.
				if(funcMapV1U is ForestAdventureData)
				{
					funcMapV=(ForestAdventureData)funcMapV1U;
				}
				else
				{
					funcMapV=new ForestAdventureData();
					
					if(!funcMapV1U.GetType().IsAssignableFrom(typeof(ForestAdventureData)))
					{
						stream.throwTypeReadError(typeof(ForestAdventureData),funcMapV1U.GetType());
					}
					
					funcMapV.shadowCopy(funcMapV1U);
				}
			}
			else
			{
				funcMapV=null;
			}
			
			funcMapT.put(funcMapK,funcMapV);
		}
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Produces the count and then key/value pairs for toReadBytesFull, with values in full form,
	/// bracketed by startWriteObj/endWriteObj.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				int funcMapFv;
				funcMapFv=funcMap.getFreeValue();
				
				int[] funcMapKeys=funcMap.getKeys();
				ForestAdventureData[] funcMapValues=funcMap.getValues();
				
				for(int funcMapI=funcMapKeys.Length-1;funcMapI>=0;--funcMapI)
				{
					// funcMapV is the key and funcMapK the value in this loop; keys equal to the
					// free value mark empty slots and are skipped.
					int funcMapV=funcMapKeys[funcMapI];
					
					if(funcMapV!=funcMapFv)
					{
						ForestAdventureData funcMapK=funcMapValues[funcMapI];
						
						stream.writeInt(funcMapV);
						
						if(funcMapK!=null)
						{
							stream.writeDataFullNotNull(funcMapK);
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
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// The simple format has no object bracket and casts each value straight to
	/// ForestAdventureData, so a different non-null type throws InvalidCastException.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcMapSize;
		funcMapSize=stream.readLen();
		
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapSize);
		}
		else
		{
			funcMap=new IntObjectMap<ForestAdventureData>(funcMapSize);
		}
		
		IntObjectMap<ForestAdventureData> funcMapT=funcMap;
		
		for(int funcMapI=funcMapSize-1;funcMapI>=0;--funcMapI)
		{
			int funcMapK;
			funcMapK=stream.readInt();
			
			ForestAdventureData funcMapV;
			
			funcMapV=(ForestAdventureData)stream.readDataSimpleNotNull();
			
			funcMapT.put(funcMapK,funcMapV);
		}
	}
	
	/// <summary>
	/// Same pair layout as the full writer, minus the bracket, with values in simple form to match
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				int funcMapFv;
				funcMapFv=funcMap.getFreeValue();
				
				int[] funcMapKeys=funcMap.getKeys();
				ForestAdventureData[] funcMapValues=funcMap.getValues();
				
				for(int funcMapI=funcMapKeys.Length-1;funcMapI>=0;--funcMapI)
				{
					int funcMapV=funcMapKeys[funcMapI];
					
					if(funcMapV!=funcMapFv)
					{
						ForestAdventureData funcMapK=funcMapValues[funcMapI];
						
						stream.writeInt(funcMapV);
						
						if(funcMapK!=null)
						{
							stream.writeDataSimpleNotNull(funcMapK);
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
	/// Copies the reference, leaving both objects pointing at one shared map.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ForestAdventurePartData))
			return;
		
		ForestAdventurePartData mData=(ForestAdventurePartData)data;
		
		funcMap=mData.funcMap;
	}
	
	/// <summary>
	/// Rebuilds the map from the source with clone() on each value, so the copies are independent
	/// of the source entries.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ForestAdventurePartData))
			return;
		
		ForestAdventurePartData mData=(ForestAdventurePartData)data;
		
		//funcMap
		if(mData.funcMap!=null)
		{
			if(funcMap!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<ForestAdventureData>(mData.funcMap.size());
			}
			
			IntObjectMap<ForestAdventureData> funcMapT=funcMap;
			
			if(!mData.funcMap.isEmpty())
			{
				int mDatafuncMapFreeValue=mData.funcMap.getFreeValue();
				int[] funcMapKeys=mData.funcMap.getKeys();
				ForestAdventureData[] funcMapValues=mData.funcMap.getValues();
				
				for(int funcMapI=funcMapKeys.Length-1;funcMapI>=0;--funcMapI)
				{
					int funcMapKU=funcMapKeys[funcMapI];
					
					if(funcMapKU!=mDatafuncMapFreeValue)
					{
						ForestAdventureData funcMapVU=funcMapValues[funcMapI];
						
						int funcMapK=funcMapKU;
						ForestAdventureData funcMapV;
						
						if(funcMapVU!=null)
						{
							funcMapV=(ForestAdventureData)funcMapVU.clone();
						}
						else
						{
							funcMapV=null;
							// When nullObjError returns, the key is kept with a null value.
							nullObjError("funcMapU");
						}
						
						funcMapT.put(funcMapK,funcMapV);
					}
				}
			}
		}
		else
		{
			// A null source map sets this map to null.
			funcMap=null;
			nullObjError("funcMap");
		}
	}
	
	/// <summary>
	/// Requires a ForestAdventurePartData argument; any other type fails the unchecked cast.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ForestAdventurePartData mData=(ForestAdventurePartData)data;
		
		//funcMap
		if(mData.funcMap!=null)
		{
			if(funcMap==null)
			{
				return false;
			}
			
			// After the sizes match, each key of this map is looked up in the other. Values must
			// both be null or satisfy dataEquals, so {4:x} against {4:null} returns false when x
			// is non-null.
			if(funcMap.size()!=mData.funcMap.size())
			{
				return false;
			}
			
			IntObjectMap<ForestAdventureData> funcMapU=mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int funcMapFreeValue=funcMap.getFreeValue();
				int[] funcMapKeys=funcMap.getKeys();
				ForestAdventureData[] funcMapValues=funcMap.getValues();
				
				for(int funcMapI=funcMapKeys.Length-1;funcMapI>=0;--funcMapI)
				{
					int funcMapK=funcMapKeys[funcMapI];
					
					if(funcMapK!=funcMapFreeValue)
					{
						ForestAdventureData funcMapV=funcMapValues[funcMapI];
						
						ForestAdventureData funcMapV2;
						funcMapV2=funcMapU.get(funcMapK);
						
						if(funcMapV2!=null)
						{
							if(funcMapV==null)
							{
								return false;
							}
							
							if(!funcMapV.dataEquals(funcMapV2))
							{
								return false;
							}
						}
						else if(funcMapV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(funcMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		//funcMap
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ForestAdventureData>");
		
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!funcMap.isEmpty())
			{
				int funcMapFreeValue=funcMap.getFreeValue();
				
				int[] funcMapKeys=funcMap.getKeys();
				ForestAdventureData[] funcMapValues=funcMap.getValues();
				
				for(int funcMapI=funcMapKeys.Length-1;funcMapI>=0;--funcMapI)
				{
					int funcMapV=funcMapKeys[funcMapI];
					
					if(funcMapV!=funcMapFreeValue)
					{
						ForestAdventureData funcMapK=funcMapValues[funcMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcMapV);
						writer.sb.Append(':');
						
						if(funcMapK!=null)
						{
							funcMapK.writeDataString(writer);
						}
						else
						{
							// Null values get a marker instead of the error path used by the byte
							// writers.
							writer.sb.Append("ForestAdventureData=null");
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
	/// An empty map keeps a fresh instance writable.
	/// </summary>
	public override void initDefault()
	{
		funcMap=new IntObjectMap<ForestAdventureData>();
	}
	
	/// <summary>
	/// Clears the reference only; nothing is returned to the pool.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		funcMap=null;
	}
}
