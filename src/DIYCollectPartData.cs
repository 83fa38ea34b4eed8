/*
 * Holds an int-keyed map of DiyCollectData entries and implements the BaseData hooks for it: full
 * and simple byte reading and writing, shallow and deep copying, structural equality, readable
 * text output, default setup and release. The full form wraps the map in
 * startReadObj/startWriteObj markers and reads values polymorphically, while the simple form does
 * neither, so a stream must be read with the same form it was written with. Every map walk reads
 * the raw key and value arrays from the end and skips slots whose key equals the map's free value,
 * which mark empty slots.
 */
using ShineEngine;

public class DIYCollectPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13204;
	
	/** key:id */
	public IntObjectMap<DiyCollectData> funcDataMap;
	
	public DIYCollectPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DIYCollectPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The returned marker must be handed back to endReadObj after all entries are read.
		int _=stream.startReadObj();
		
		int funcDataMapLen=stream.readLen();
		
		// An existing map is cleared and reused instead of replaced, so any other holder of the
		// same map instance, such as one shared by toShadowCopy, sees the new contents.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<DiyCollectData>(funcDataMapLen);
		}
		
		IntObjectMap<DiyCollectData> funcDataMapT=funcDataMap;
		// Reads exactly the written count of key/value pairs; the count-down order does not matter
		// because each pair carries its own key.
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			DiyCollectData funcDataMapV;
			funcDataMapK=stream.readInt();
			
			BaseData funcDataMapV2;
			funcDataMapV2=stream.readDataFullNotNull();
			
			if(funcDataMapV2!=null)
			{
				// A value of the exact or a derived type is stored as read; a value of a base type
				// of DiyCollectData is copied field by field into a fresh DiyCollectData, and any
				// other type goes to throwTypeReadError first.
				if(funcDataMapV2 is DiyCollectData)
				{
					funcDataMapV=(DiyCollectData)funcDataMapV2;
				}
				else
				{
					funcDataMapV=new DiyCollectData();
					
					if(!funcDataMapV2.GetType().IsAssignableFrom(typeof(DiyCollectData)))
					{
						stream.throwTypeReadError(typeof(DiyCollectData),funcDataMapV2.GetType());
					}
					
					funcDataMapV.shadowCopy(funcDataMapV2);
				}
			}
			else
			{
				funcDataMapV=null;
			}
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				// Keys equal to this value mark unused slots of the map's arrays and are not
				// written, so the number of pairs written matches size().
				int funcDataMapFreeValue=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();
				DiyCollectData[] funcDataMapValues=funcDataMap.getValues();
				for(int innFuncDataMapI=funcDataMapKeys.Length - 1;innFuncDataMapI >= 0;--innFuncDataMapI)
				{
					int funcDataMapV=funcDataMapKeys[innFuncDataMapI];
					
					if(funcDataMapV!=funcDataMapFreeValue)
					{
						DiyCollectData funcDataMapV2=funcDataMapValues[innFuncDataMapI];
						stream.writeInt(funcDataMapV);
						
						if(funcDataMapV2!=null)
						{
							stream.writeDataFullNotNull(funcDataMapV2);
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
		
		stream.endWriteObj(_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcDataMapLen=stream.readLen();
		
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<DiyCollectData>(funcDataMapLen);
		}
		
		IntObjectMap<DiyCollectData> funcDataMapT=funcDataMap;
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			DiyCollectData funcDataMapV;
			funcDataMapK=stream.readInt();
			
			// Unlike the full form, the value is cast directly with no type check or object
			// marker, so this only matches streams written by toWriteBytesSimple.
			funcDataMapV=(DiyCollectData)stream.readDataSimpleNotNull();
			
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
				int funcDataMapFreeValue=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();
				DiyCollectData[] funcDataMapValues=funcDataMap.getValues();
				for(int innFuncDataMapI=funcDataMapKeys.Length - 1;innFuncDataMapI >= 0;--innFuncDataMapI)
				{
					int funcDataMapV=funcDataMapKeys[innFuncDataMapI];
					
					if(funcDataMapV!=funcDataMapFreeValue)
					{
						DiyCollectData funcDataMapV2=funcDataMapValues[innFuncDataMapI];
						stream.writeInt(funcDataMapV);
						
						if(funcDataMapV2!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMapV2);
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
		if(!(data is DIYCollectPartData))
			return;
		
		DIYCollectPartData mData=(DIYCollectPartData)data;
		
		// Shares the source's map instance rather than copying it, so later changes through either
		// object show in both.
		funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DIYCollectPartData))
			return;
		
		DIYCollectPartData mData=(DIYCollectPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<DiyCollectData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<DiyCollectData> funcDataMapT=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
			int funcDataMapFreeValueT=mData.funcDataMap.getFreeValue();
			int[] funcDataMapKeysT=mData.funcDataMap.getKeys();
			DiyCollectData[] funcDataMapValuesT=mData.funcDataMap.getValues();
			for(int funcDataMapIT=funcDataMapKeysT.Length - 1;funcDataMapIT >= 0;--funcDataMapIT)
			{
				int funcDataMapKT=funcDataMapKeysT[funcDataMapIT];
				
				if(funcDataMapKT!=funcDataMapFreeValueT)
				{
						DiyCollectData funcDataMapVT=funcDataMapValuesT[funcDataMapIT];
						
						int funcDataMapKU=funcDataMapKT;
						DiyCollectData funcDataMapVU;
						
						if(funcDataMapVT!=null)
						{
							// Each value is cloned, so unlike toShadowCopy the two objects end up
							// with independent maps and entries.
							funcDataMapVU=(DiyCollectData)funcDataMapVT.clone();
						}
						else
						{
							funcDataMapVU=null;
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMapKU,funcDataMapVU);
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
	
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so callers must pass a DIYCollectPartData.
		DIYCollectPartData mData=(DIYCollectPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			// Equal sizes plus a lookup of every key of this map in the other suffice; for example
			// {1:a} against {2:a} passes the size test, but key 1 finds null in the other map
			// while a is not null, so the result is false.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<DiyCollectData> funcDataMapT=mData.funcDataMap;
			if(!funcDataMap.isEmpty())
			{
			int funcDataMapFreeValueT=funcDataMap.getFreeValue();
			int[] funcDataMapKeysT=funcDataMap.getKeys();
			DiyCollectData[] funcDataMapValuesT=funcDataMap.getValues();
			for(int funcDataMapIT=funcDataMapKeysT.Length - 1;funcDataMapIT >= 0;--funcDataMapIT)
			{
				int funcDataMapKT=funcDataMapKeysT[funcDataMapIT];
				
				if(funcDataMapKT!=funcDataMapFreeValueT)
				{
						DiyCollectData funcDataMapVT=funcDataMapValuesT[funcDataMapIT];
						
						DiyCollectData funcDataMapVU=funcDataMapT.get(funcDataMapKT);
						
						if(funcDataMapVU!=null)
						{
							if(funcDataMapVT==null)
							{
								return false;
							}
							if(!funcDataMapVT.dataEquals(funcDataMapVU))
							{
								return false;
							}
						}
						else if(funcDataMapVT!=null)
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
	
	/** 输出字符串表现形式 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		// Produces a header such as funcDataMap:Map<int,DiyCollectData>(2), then one tabbed
		// key:value line per entry inside braces, or =null after the header when the map is
		// absent.
		writer.sb.Append("Map<int,DiyCollectData>");
		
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
				DiyCollectData[] funcDataMapValues=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapV=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapV!=funcDataMapFreeValue)
					{
						DiyCollectData funcDataMapV2=funcDataMapValues[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapV);
						writer.sb.Append(':');
						if(funcDataMapV2!=null)
						{
							funcDataMapV2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DiyCollectData=null");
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
	
	/** 构造(补空) */
	public override void initDefault()
	{
		// Starts with an empty map so the write paths have a map to write instead of reaching
		// nullObjError.
		funcDataMap=new IntObjectMap<DiyCollectData>();
	}
	
	/** 重置数据 */
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
	}
}
