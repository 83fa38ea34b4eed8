/*
 * Stores two collections: an int-keyed map of FriendMomentMsgData and an IntList of ids. It
 * serialises, copies, compares and prints them, always handling momentMap before
 * completeMomentIDList. That field order is part of both byte formats, so each reader must match
 * its writer exactly. The map is unordered, while the list keeps its element order through every
 * path, and list equality is order-sensitive.
 */
using ShineEngine;

public class FriendMomentsPartData:BaseData
{
	/** 朋友圈动态列表 */
	public IntObjectMap<FriendMomentMsgData> momentMap;
	
	/** 添加完成的全局id */
	public IntList completeMomentIDList;
	
	/** 数据类型ID */
	public const int dataID=13147;
	
	/// <summary>
	/// Puts the dataID constant into the inherited _dataID field.
	/// </summary>
	public FriendMomentsPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FriendMomentsPartData";
	}
	
	/// <summary>
	/// Full-format read bracketed by startReadObj/endReadObj; the map is read first, then the list,
	/// matching toWriteBytesFull.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		int momentMapSize;
		momentMapSize=stream.readLen();
		
		// The map instance is reused after clear and ensureCapacity, so a shadow copy sharing it
		// sees the new entries.
		if(momentMap!=null)
		{
			momentMap.clear();
			momentMap.ensureCapacity(momentMapSize);
		}
		else
		{
			momentMap=new IntObjectMap<FriendMomentMsgData>(momentMapSize);
		}
		
		IntObjectMap<FriendMomentMsgData> momentMapT=momentMap;
		
		// Repeats momentMapSize times; the descending index is only a counter because map order
		// does not matter.
		for(int momentMapI=momentMapSize-1;momentMapI>=0;--momentMapI)
		{
			int momentMapK;
			momentMapK=stream.readInt();
			
			FriendMomentMsgData momentMapV;
			
			BaseData momentMapV1U=stream.readDataFullNotNull();
			
			if(momentMapV1U!=null)
			{
				// A value of another type must be one FriendMomentMsgData is assignable to, or
				// throwTypeReadError is called. A new FriendMomentMsgData is then shallow-copied
				// from it, so the map holds that type or null.
				if(momentMapV1U is FriendMomentMsgData)
				{
					momentMapV=(FriendMomentMsgData)momentMapV1U;
				}
				else
				{
					momentMapV=new FriendMomentMsgData();
					
					if(!momentMapV1U.GetType().IsAssignableFrom(typeof(FriendMomentMsgData)))
					{
						stream.throwTypeReadError(typeof(FriendMomentMsgData),momentMapV1U.GetType());
					}
					
					momentMapV.shadowCopy(momentMapV1U);
				}
			}
			else
			{
				momentMapV=null;
			}
			
			momentMapT.put(momentMapK,momentMapV);
		}
		
		int completeMomentIDListSize;
		completeMomentIDListSize=stream.readLen();
		
		// A reused list is cleared and grown, while a new IntList is created without the read
		// size.
		if(completeMomentIDList!=null)
		{
			completeMomentIDList.clear();
			completeMomentIDList.ensureCapacity(completeMomentIDListSize);
		}
		else
		{
			completeMomentIDList=new IntList();
		}
		
		IntList completeMomentIDListT=completeMomentIDList;
		
		// The index only counts down; add appends in stream order, so the writer's order 0..n-1 is
		// reproduced. For example, stream ids 5, 9 give the list [5, 9].
		for(int completeMomentIDListI=completeMomentIDListSize-1;completeMomentIDListI>=0;--completeMomentIDListI)
		{
			int completeMomentIDListV;
			completeMomentIDListV=stream.readInt();
			
			completeMomentIDListT.add(completeMomentIDListV);
		}
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Writes the map as a count plus key/value pairs, then the list as a count plus ints, inside
	/// startWriteObj/endWriteObj.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(momentMap!=null)
		{
			stream.writeLen(momentMap.size());
			
			if(!momentMap.isEmpty())
			{
				int momentMapFv;
				momentMapFv=momentMap.getFreeValue();
				
				int[] momentMapKeys=momentMap.getKeys();
				FriendMomentMsgData[] momentMapValues=momentMap.getValues();
				
				for(int momentMapI=momentMapKeys.Length-1;momentMapI>=0;--momentMapI)
				{
					// momentMapV holds the key and momentMapK the value here; slots whose key
					// equals the free value are empty and skipped.
					int momentMapV=momentMapKeys[momentMapI];
					
					if(momentMapV!=momentMapFv)
					{
						FriendMomentMsgData momentMapK=momentMapValues[momentMapI];
						
						stream.writeInt(momentMapV);
						
						if(momentMapK!=null)
						{
							stream.writeDataFullNotNull(momentMapK);
						}
						else
						{
							nullObjError("momentMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("momentMap");
		}
		
		if(completeMomentIDList!=null)
		{
			stream.writeLen(completeMomentIDList.size());
			
			if(!completeMomentIDList.isEmpty())
			{
				// The loop stops at length() rather than the array's Length, so only the first
				// length() slots of the returned array are written, in index order.
				int[] completeMomentIDListValues=completeMomentIDList.getValues();
				
				for(int completeMomentIDListIndex=0, completeMomentIDListLen = completeMomentIDList.length(); completeMomentIDListIndex < completeMomentIDListLen; ++completeMomentIDListIndex)
				{
					int completeMomentIDListV=completeMomentIDListValues[completeMomentIDListIndex];
					
					stream.writeInt(completeMomentIDListV);
				}
			}
		}
		else
		{
			nullObjError("completeMomentIDList");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Simple format: same field order with no object bracket; values are cast straight to
	/// FriendMomentMsgData, so another non-null type throws InvalidCastException.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int momentMapSize;
		momentMapSize=stream.readLen();
		
		if(momentMap!=null)
		{
			momentMap.clear();
			momentMap.ensureCapacity(momentMapSize);
		}
		else
		{
			momentMap=new IntObjectMap<FriendMomentMsgData>(momentMapSize);
		}
		
		IntObjectMap<FriendMomentMsgData> momentMapT=momentMap;
		
		for(int momentMapI=momentMapSize-1;momentMapI>=0;--momentMapI)
		{
			int momentMapK;
			momentMapK=stream.readInt();
			
			FriendMomentMsgData momentMapV;
			
			momentMapV=(FriendMomentMsgData)stream.readDataSimpleNotNull();
			
			momentMapT.put(momentMapK,momentMapV);
		}
		
		int completeMomentIDListSize;
		completeMomentIDListSize=stream.readLen();
		
		if(completeMomentIDList!=null)
		{
			completeMomentIDList.clear();
			completeMomentIDList.ensureCapacity(completeMomentIDListSize);
		}
		else
		{
			completeMomentIDList=new IntList();
		}
		
		IntList completeMomentIDListT=completeMomentIDList;
		
		// Appends ids in stream order, keeping the list order written by toWriteBytesSimple.
		for(int completeMomentIDListI=completeMomentIDListSize-1;completeMomentIDListI>=0;--completeMomentIDListI)
		{
			int completeMomentIDListV;
			completeMomentIDListV=stream.readInt();
			
			completeMomentIDListT.add(completeMomentIDListV);
		}
	}
	
	/// <summary>
	/// Matches toReadBytesSimple: the map, then the list, with values written via
	/// writeDataSimpleNotNull.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(momentMap!=null)
		{
			stream.writeLen(momentMap.size());
			
			if(!momentMap.isEmpty())
			{
				int momentMapFv;
				momentMapFv=momentMap.getFreeValue();
				
				int[] momentMapKeys=momentMap.getKeys();
				FriendMomentMsgData[] momentMapValues=momentMap.getValues();
				
				for(int momentMapI=momentMapKeys.Length-1;momentMapI>=0;--momentMapI)
				{
					int momentMapV=momentMapKeys[momentMapI];
					
					if(momentMapV!=momentMapFv)
					{
						FriendMomentMsgData momentMapK=momentMapValues[momentMapI];
						
						stream.writeInt(momentMapV);
						
						if(momentMapK!=null)
						{
							stream.writeDataSimpleNotNull(momentMapK);
						}
						else
						{
							nullObjError("momentMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("momentMap");
		}
		
		if(completeMomentIDList!=null)
		{
			stream.writeLen(completeMomentIDList.size());
			
			if(!completeMomentIDList.isEmpty())
			{
				int[] completeMomentIDListValues=completeMomentIDList.getValues();
				
				for(int completeMomentIDListIndex=0, completeMomentIDListLen = completeMomentIDList.length(); completeMomentIDListIndex < completeMomentIDListLen; ++completeMomentIDListIndex)
				{
					int completeMomentIDListV=completeMomentIDListValues[completeMomentIDListIndex];
					
					stream.writeInt(completeMomentIDListV);
				}
			}
		}
		else
		{
			nullObjError("completeMomentIDList");
		}
	}
	
	/// <summary>
	/// Both fields are copied by reference, so this object and the source share the same map and
	/// list.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FriendMomentsPartData))
			return;
		
		FriendMomentsPartData mData=(FriendMomentsPartData)data;
		
		momentMap=mData.momentMap;
		completeMomentIDList=mData.completeMomentIDList;
	}
	
	/// <summary>
	/// Deep copy: each field is cleared, or created, and refilled from the source, with map values
	/// cloned and list ints copied in order.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FriendMomentsPartData))
			return;
		
		FriendMomentsPartData mData=(FriendMomentsPartData)data;
		
		//momentMap
		if(mData.momentMap!=null)
		{
			if(momentMap!=null)
			{
				momentMap.clear();
				momentMap.ensureCapacity(mData.momentMap.size());
			}
			else
			{
				momentMap=new IntObjectMap<FriendMomentMsgData>(mData.momentMap.size());
			}
			
			IntObjectMap<FriendMomentMsgData> momentMapT=momentMap;
			
			if(!mData.momentMap.isEmpty())
			{
				int mDatamomentMapFreeValue=mData.momentMap.getFreeValue();
				int[] momentMapKeys=mData.momentMap.getKeys();
				FriendMomentMsgData[] momentMapValues=mData.momentMap.getValues();
				
				for(int momentMapI=momentMapKeys.Length-1;momentMapI>=0;--momentMapI)
				{
					int momentMapKU=momentMapKeys[momentMapI];
					
					if(momentMapKU!=mDatamomentMapFreeValue)
					{
						FriendMomentMsgData momentMapVU=momentMapValues[momentMapI];
						
						int momentMapK=momentMapKU;
						FriendMomentMsgData momentMapV;
						
						if(momentMapVU!=null)
						{
							momentMapV=(FriendMomentMsgData)momentMapVU.clone();
						}
						else
						{
							momentMapV=null;
							// If nullObjError returns, the key is stored with a null value.
							nullObjError("momentMapU");
						}
						
						momentMapT.put(momentMapK,momentMapV);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well.
			momentMap=null;
			nullObjError("momentMap");
		}
		
		//completeMomentIDList
		if(mData.completeMomentIDList!=null)
		{
			if(completeMomentIDList!=null)
			{
				completeMomentIDList.clear();
				completeMomentIDList.ensureCapacity(mData.completeMomentIDList.size());
			}
			else
			{
				// A new list gets no initial capacity; a reused one was grown to the source size
				// above.
				completeMomentIDList=new IntList();
			}
			
			IntList completeMomentIDListT=completeMomentIDList;
			
			if(!mData.completeMomentIDList.isEmpty())
			{
				int[] completeMomentIDListValues=mData.completeMomentIDList.getValues();
				
				// Copies indexes 0..length()-1 in order, so the copied list matches the source
				// element for element.
				for(int completeMomentIDListIndex=0, completeMomentIDListLen = mData.completeMomentIDList.length(); completeMomentIDListIndex < completeMomentIDListLen; ++completeMomentIDListIndex)
				{
					int completeMomentIDListV=completeMomentIDListValues[completeMomentIDListIndex];
					
					completeMomentIDListT.add(completeMomentIDListV);
				}
			}
		}
		else
		{
			// A null source list makes this list null too.
			completeMomentIDList=null;
			nullObjError("completeMomentIDList");
		}
	}
	
	/// <summary>
	/// Expects a FriendMomentsPartData; the cast is unchecked and throws InvalidCastException for
	/// another type.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		FriendMomentsPartData mData=(FriendMomentsPartData)data;
		
		//momentMap
		if(mData.momentMap!=null)
		{
			if(momentMap==null)
			{
				return false;
			}
			
			// With equal sizes, each key here is looked up in the other map; the values must both
			// be null or satisfy dataEquals.
			if(momentMap.size()!=mData.momentMap.size())
			{
				return false;
			}
			
			IntObjectMap<FriendMomentMsgData> momentMapU=mData.momentMap;
			
			if(!momentMap.isEmpty())
			{
				int momentMapFreeValue=momentMap.getFreeValue();
				int[] momentMapKeys=momentMap.getKeys();
				FriendMomentMsgData[] momentMapValues=momentMap.getValues();
				
				for(int momentMapI=momentMapKeys.Length-1;momentMapI>=0;--momentMapI)
				{
					int momentMapK=momentMapKeys[momentMapI];
					
					if(momentMapK!=momentMapFreeValue)
					{
						FriendMomentMsgData momentMapV=momentMapValues[momentMapI];
						
						FriendMomentMsgData momentMapV2;
						momentMapV2=momentMapU.get(momentMapK);
						
						if(momentMapV2!=null)
						{
							if(momentMapV==null)
							{
								return false;
							}
							
							if(!momentMapV.dataEquals(momentMapV2))
							{
								return false;
							}
						}
						else if(momentMapV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(momentMap!=null)
		{
			return false;
		}
		
		//completeMomentIDList
		if(mData.completeMomentIDList!=null)
		{
			if(completeMomentIDList==null)
			{
				return false;
			}
			
			// The list check is positional: [5, 9] and [9, 5] have equal size but differ at index
			// 1, so the result is false.
			if(completeMomentIDList.size()!=mData.completeMomentIDList.size())
			{
				return false;
			}
			
			IntList completeMomentIDListA=completeMomentIDList;
			IntList completeMomentIDListB=mData.completeMomentIDList;
			
			for(int completeMomentIDListI=completeMomentIDListA.size()-1;completeMomentIDListI>=0;--completeMomentIDListI)
			{
				int completeMomentIDListT=completeMomentIDListA.get(completeMomentIDListI);
				int completeMomentIDListV=completeMomentIDListB.get(completeMomentIDListI);
				
				if(completeMomentIDListT!=completeMomentIDListV)
				{
					return false;
				}
			}
		}
		else if(completeMomentIDList!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		//momentMap
		writer.writeTabs();
		writer.sb.Append("momentMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,FriendMomentMsgData>");
		
		if(momentMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(momentMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!momentMap.isEmpty())
			{
				int momentMapFreeValue=momentMap.getFreeValue();
				
				int[] momentMapKeys=momentMap.getKeys();
				FriendMomentMsgData[] momentMapValues=momentMap.getValues();
				
				for(int momentMapI=momentMapKeys.Length-1;momentMapI>=0;--momentMapI)
				{
					int momentMapV=momentMapKeys[momentMapI];
					
					if(momentMapV!=momentMapFreeValue)
					{
						FriendMomentMsgData momentMapK=momentMapValues[momentMapI];
						
						writer.writeTabs();
						writer.sb.Append(momentMapV);
						writer.sb.Append(':');
						
						if(momentMapK!=null)
						{
							momentMapK.writeDataString(writer);
						}
						else
						{
							// A null map value prints a marker rather than taking the nullObjError
							// path of the byte writers.
							writer.sb.Append("FriendMomentMsgData=null");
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
		
		//completeMomentIDList
		writer.writeTabs();
		writer.sb.Append("completeMomentIDList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(completeMomentIDList!=null)
		{
			IntList completeMomentIDListT=completeMomentIDList;
			int completeMomentIDListLen=completeMomentIDListT.size();
			writer.sb.Append('(');
			writer.sb.Append(completeMomentIDListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// Lines are keyed by position, not by id, so the printed order is the list order.
			for(int completeMomentIDListI=0;completeMomentIDListI<completeMomentIDListLen;++completeMomentIDListI)
			{
				int completeMomentIDListV=completeMomentIDListT.get(completeMomentIDListI);
				writer.writeTabs();
				writer.sb.Append(completeMomentIDListI);
				writer.sb.Append(':');
				writer.sb.Append(completeMomentIDListV);
				writer.writeEnter();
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
	/// Both fields start empty so the writers never meet null on a fresh instance.
	/// </summary>
	public override void initDefault()
	{
		momentMap=new IntObjectMap<FriendMomentMsgData>();
		
		completeMomentIDList=new IntList();
	}
	
	/// <summary>
	/// Only drops the two references; the pool argument is unused.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		momentMap=null;
		
		completeMomentIDList=null;
	}
}
