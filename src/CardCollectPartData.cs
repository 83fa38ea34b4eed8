/*
 * Stores two int-keyed maps and moves them to and from the engine's byte streams, and also copies,
 * compares and prints them. funcDataMap maps an int to a nested CardCollectData, and
 * historyCardCollectMap maps an int to a set of ints. Each read method has to consume the maps in
 * the order its matching write method emits them: funcDataMap first, then historyCardCollectMap,
 * each as a length followed by its entries. The full format wraps the object in start and end
 * markers and type-checks nested values, and the simple format does neither. A null map is not
 * serialized but passed to nullObjError, so initDefault or a prior read should have created both
 * maps before any write.
 */
using ShineEngine;

/// <summary>
/// 集卡玩法部分数据
/// </summary>
public class CardCollectPartData:BaseData
{
	/// <summary>
	/// 数据编号
	/// </summary>
	public const int dataID=13203;

	/// <summary>
	/// 集卡功能map(key1:type;key2:module)
	/// </summary>
	public IntObjectMap<CardCollectData> funcDataMap;
	/// <summary>
	/// 历史卡片收集map：key:type;name:所有领取的id集合
	/// </summary>
	public IntObjectMap<IntSet> historyCardCollectMap;
	
	/// <summary>
	/// Puts the class's data number into the inherited _dataID field, so every instance carries it
	/// from construction on.
	/// </summary>
	public CardCollectPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns the class name as a fixed literal, so renaming the class does not change the name
	/// reported here.
	/// </summary>
	public override string getDataClassName()
	{
		return "CardCollectPartData";
	}
	
	/// <summary>
	/// Reads the full format and rebuilds both maps from the stream, so any entries the maps held
	/// before are discarded.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The returned position goes to endReadObj once both maps are read, and the two calls
		// bracket this object's bytes in the stream.
		int _startPos=stream.startReadObj();
		
		int funcDataMapLen=stream.readLen();
		
		// An existing map is cleared and grown to the incoming count rather than replaced, so the
		// instance keeps its map object. A null map is created with that count as its capacity.
		if(funcDataMap!=null) { funcDataMap.clear(); funcDataMap.ensureCapacity(funcDataMapLen); } else funcDataMap=new IntObjectMap<CardCollectData>(funcDataMapLen);
		IntObjectMap<CardCollectData> funcDataMapT=funcDataMap;
		
		// The loop only counts down the stored length and never uses its index, so entries are
		// read in stream order. A length of 0 leaves the map empty.
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			
			CardCollectData funcDataMapV;
			
			// Each value is a complete nested data object read together with its type, and the
			// result is still checked for null below.
			BaseData funcDataMapV2=stream.readDataFullNotNull();
			
			if(funcDataMapV2!=null)
			{
				// A value that is already a CardCollectData is stored as it is.
				if(funcDataMapV2 is CardCollectData)
				{
					funcDataMapV=(CardCollectData)funcDataMapV2;
				}
				else
				{
					funcDataMapV=new CardCollectData();
					
					// Otherwise the read type has to be one that CardCollectData can be assigned
					// to, which means one of its base types. Any other type is reported through
					// throwTypeReadError.
					if(!funcDataMapV2.GetType().IsAssignableFrom(typeof(CardCollectData)))
						stream.throwTypeReadError(typeof(CardCollectData),funcDataMapV2.GetType());
					
					// The base-typed object's fields are shallow-copied into the new
					// CardCollectData, so the map ends up holding the declared type.
					funcDataMapV.shadowCopy(funcDataMapV2);
				}
			}
			else
			{
				// A null result is kept as a null entry under its key.
				funcDataMapV=null;
			}
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		int historyCardCollectMapLen=stream.readLen();
		
		// Follows the same reuse rule as funcDataMap: the outer map is cleared and sized before
		// its entries are read.
		if(historyCardCollectMap!=null) { historyCardCollectMap.clear(); historyCardCollectMap.ensureCapacity(historyCardCollectMapLen); } else historyCardCollectMap=new IntObjectMap<IntSet>(historyCardCollectMapLen);
		IntObjectMap<IntSet> historyCardCollectMapT=historyCardCollectMap;
		
		for(int historyCardCollectMapI=historyCardCollectMapLen-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
		{
			int historyCardCollectMapK;
			historyCardCollectMapK=stream.readInt();
			
			IntSet historyCardCollectMapV;
			
			// Each inner set arrives as its own length followed by that many ints, and a length of
			// 0 gives an empty set.
			int historyCardCollectMapVLen=stream.readLen();
			// Inner sets are always new objects, unlike the outer map, so no set from an earlier
			// read is reused.
			historyCardCollectMapV=new IntSet();
			IntSet historyCardCollectMapVT=historyCardCollectMapV;
			for(int historyCardCollectMapVI=historyCardCollectMapVLen-1;historyCardCollectMapVI>=0;--historyCardCollectMapVI)
			{
				int historyCardCollectMapVV;
				historyCardCollectMapVV=stream.readInt();
				
				historyCardCollectMapVT.add(historyCardCollectMapVV);
			}
			
			historyCardCollectMapT.put(historyCardCollectMapK,historyCardCollectMapV);
		}
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// Writes the full format that toReadBytesFull reads back: the same two maps in the same order,
	/// framed by startWriteObj and endWriteObj.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			// The size written here is the count the reader loops over, so exactly that many key
			// and value pairs must follow it.
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				// getKeys exposes the map's raw slot array, in which slots holding the free value
				// are empty and get skipped. For example, a map of size 2 spread over eight slots
				// writes two pairs.
				int funcDataMap_free=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				CardCollectData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					if(funcDataMapK[funcDataMapI]!=funcDataMap_free)
					{
						stream.writeInt(funcDataMapK[funcDataMapI]);
						
						if(funcDataMapV[funcDataMapI]!=null)
						{
							// The nested object is written with its type information, which
							// readDataFullNotNull relies on when it reads the object back.
							stream.writeDataFullNotNull(funcDataMapV[funcDataMapI]);
						}
						else
						{
							// A null value is not serialized; it is passed to nullObjError under
							// this label.
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			// A null map writes no length at all and is reported through nullObjError.
			nullObjError("funcDataMap");
		}
		
		if(historyCardCollectMap!=null)
		{
			stream.writeLen(historyCardCollectMap.size());
			
			if(!historyCardCollectMap.isEmpty())
			{
				int historyCardCollectMap_free=historyCardCollectMap.getFreeValue();
				int[] historyCardCollectMapK=historyCardCollectMap.getKeys();
				IntSet[] historyCardCollectMapV=historyCardCollectMap.getValues();
				
				for(int historyCardCollectMapI=historyCardCollectMapK.Length-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
				{
					if(historyCardCollectMapK[historyCardCollectMapI]!=historyCardCollectMap_free)
					{
						stream.writeInt(historyCardCollectMapK[historyCardCollectMapI]);
						
						if(historyCardCollectMapV[historyCardCollectMapI]!=null)
						{
							// Each inner set is written as its size and then its members, skipping
							// free-value slots in the same way as the outer map.
							stream.writeLen(historyCardCollectMapV[historyCardCollectMapI].size());
							
							if(!historyCardCollectMapV[historyCardCollectMapI].isEmpty())
							{
								int historyCardCollectMapV_free=historyCardCollectMapV[historyCardCollectMapI].getFreeValue();
								int[] historyCardCollectMapVKeys=historyCardCollectMapV[historyCardCollectMapI].getKeys();
								
								for(int historyCardCollectMapVI=historyCardCollectMapVKeys.Length-1;historyCardCollectMapVI>=0;--historyCardCollectMapVI)
								{
									if(historyCardCollectMapVKeys[historyCardCollectMapVI]!=historyCardCollectMapV_free)
									{
										stream.writeInt(historyCardCollectMapVKeys[historyCardCollectMapVI]);
									}
								}
							}
						}
						else
						{
							nullObjError("historyCardCollectMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("historyCardCollectMap");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// Reads the simple format, which has the same layout as toReadBytesFull but no object frame
	/// and no type check on nested values.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcDataMapLen=stream.readLen();
		
		if(funcDataMap!=null) { funcDataMap.clear(); funcDataMap.ensureCapacity(funcDataMapLen); } else funcDataMap=new IntObjectMap<CardCollectData>(funcDataMapLen);
		IntObjectMap<CardCollectData> funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			
			CardCollectData funcDataMapV;
			
			// The nested value is cast directly, so a stream holding a different data type makes
			// this cast throw InvalidCastException.
			funcDataMapV=(CardCollectData)stream.readDataSimpleNotNull();
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		int historyCardCollectMapLen=stream.readLen();
		
		if(historyCardCollectMap!=null) { historyCardCollectMap.clear(); historyCardCollectMap.ensureCapacity(historyCardCollectMapLen); } else historyCardCollectMap=new IntObjectMap<IntSet>(historyCardCollectMapLen);
		IntObjectMap<IntSet> historyCardCollectMapT=historyCardCollectMap;
		
		for(int historyCardCollectMapI=historyCardCollectMapLen-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
		{
			int historyCardCollectMapK;
			historyCardCollectMapK=stream.readInt();
			
			IntSet historyCardCollectMapV;
			
			int historyCardCollectMapVLen=stream.readLen();
			historyCardCollectMapV=new IntSet();
			IntSet historyCardCollectMapVT=historyCardCollectMapV;
			for(int historyCardCollectMapVI=historyCardCollectMapVLen-1;historyCardCollectMapVI>=0;--historyCardCollectMapVI)
			{
				int historyCardCollectMapVV;
				historyCardCollectMapVV=stream.readInt();
				
				historyCardCollectMapVT.add(historyCardCollectMapVV);
			}
			
			historyCardCollectMapT.put(historyCardCollectMapK,historyCardCollectMapV);
		}
	}
	
	/// <summary>
	/// Writes the simple format that toReadBytesSimple expects, mirroring toWriteBytesFull except
	/// that it has no frame and writes nested values through writeDataSimpleNotNull.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_free=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				CardCollectData[] funcDataMapV=funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					if(funcDataMapK[funcDataMapI]!=funcDataMap_free)
					{
						stream.writeInt(funcDataMapK[funcDataMapI]);
						
						if(funcDataMapV[funcDataMapI]!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMapV[funcDataMapI]);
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
		
		if(historyCardCollectMap!=null)
		{
			stream.writeLen(historyCardCollectMap.size());
			
			if(!historyCardCollectMap.isEmpty())
			{
				int historyCardCollectMap_free=historyCardCollectMap.getFreeValue();
				int[] historyCardCollectMapK=historyCardCollectMap.getKeys();
				IntSet[] historyCardCollectMapV=historyCardCollectMap.getValues();
				
				for(int historyCardCollectMapI=historyCardCollectMapK.Length-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
				{
					if(historyCardCollectMapK[historyCardCollectMapI]!=historyCardCollectMap_free)
					{
						stream.writeInt(historyCardCollectMapK[historyCardCollectMapI]);
						
						if(historyCardCollectMapV[historyCardCollectMapI]!=null)
						{
							stream.writeLen(historyCardCollectMapV[historyCardCollectMapI].size());
							
							if(!historyCardCollectMapV[historyCardCollectMapI].isEmpty())
							{
								int historyCardCollectMapV_free=historyCardCollectMapV[historyCardCollectMapI].getFreeValue();
								int[] historyCardCollectMapVKeys=historyCardCollectMapV[historyCardCollectMapI].getKeys();
								
								for(int historyCardCollectMapVI=historyCardCollectMapVKeys.Length-1;historyCardCollectMapVI>=0;--historyCardCollectMapVI)
								{
									if(historyCardCollectMapVKeys[historyCardCollectMapVI]!=historyCardCollectMapV_free)
									{
										stream.writeInt(historyCardCollectMapVKeys[historyCardCollectMapVI]);
									}
								}
							}
						}
						else
						{
							nullObjError("historyCardCollectMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("historyCardCollectMap");
		}
	}
	
	/// <summary>
	/// Copies references only, so afterwards both objects share the same two map instances and a
	/// change made through one shows in the other. A source of another type leaves this object
	/// unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is CardCollectPartData))
			return;
		
		CardCollectPartData mData=(CardCollectPartData)data;
		
		funcDataMap=mData.funcDataMap;
		
		historyCardCollectMap=mData.historyCardCollectMap;
		
	}
	
	/// <summary>
	/// Makes a deep copy: the maps are rebuilt, so this object shares no map, set or
	/// CardCollectData with the source. A source of another type leaves this object unchanged.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is CardCollectPartData))
			return;
		
		CardCollectPartData mData=(CardCollectPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			// This object's own map is cleared and reused when present; otherwise it is created at
			// the source's size.
			if(funcDataMap!=null) { funcDataMap.clear(); funcDataMap.ensureCapacity(mData.funcDataMap.size()); } else funcDataMap=new IntObjectMap<CardCollectData>(mData.funcDataMap.size());
			IntObjectMap<CardCollectData> funcDataMapT=funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				// Walks the source's slot array and skips empty slots that hold its free value.
				int mData_funcDataMap_free=mData.funcDataMap.getFreeValue();
				int[] funcDataMapKeys=mData.funcDataMap.getKeys();
				CardCollectData[] funcDataMapValues=mData.funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					if(funcDataMapKeys[funcDataMapI]!=mData_funcDataMap_free)
					{
						CardCollectData funcDataMap_4;
						int funcDataMap_7=funcDataMapKeys[funcDataMapI];
						
						CardCollectData funcDataMap_8=funcDataMapValues[funcDataMapI];
						
						if(funcDataMap_8!=null)
						{
							// Each CardCollectData is cloned, so later edits to the source's
							// values do not reach this copy.
							funcDataMap_4=(CardCollectData)funcDataMap_8.clone();
						}
						else
						{
							funcDataMap_4=null;
							// A null source value is stored as null here and reported through
							// nullObjError.
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMap_7,funcDataMap_4);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well and is then reported.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
		
		if(mData.historyCardCollectMap!=null)
		{
			if(historyCardCollectMap!=null) { historyCardCollectMap.clear(); historyCardCollectMap.ensureCapacity(mData.historyCardCollectMap.size()); } else historyCardCollectMap=new IntObjectMap<IntSet>(mData.historyCardCollectMap.size());
			IntObjectMap<IntSet> historyCardCollectMapT=historyCardCollectMap;
			
			if(!mData.historyCardCollectMap.isEmpty())
			{
				int mData_historyCardCollectMap_free=mData.historyCardCollectMap.getFreeValue();
				int[] historyCardCollectMapKeys=mData.historyCardCollectMap.getKeys();
				IntSet[] historyCardCollectMapValues=mData.historyCardCollectMap.getValues();
				
				for(int historyCardCollectMapI=historyCardCollectMapKeys.Length-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
				{
					if(historyCardCollectMapKeys[historyCardCollectMapI]!=mData_historyCardCollectMap_free)
					{
						IntSet historyCardCollectMap_7;
						int historyCardCollectMap_10=historyCardCollectMapKeys[historyCardCollectMapI];
						
						IntSet historyCardCollectMap_11=historyCardCollectMapValues[historyCardCollectMapI];
						
						if(historyCardCollectMap_11!=null)
						{
							// Each set is copied member by member into a new IntSet, and an empty
							// source set gives an empty copy.
							historyCardCollectMap_7=new IntSet();
							IntSet historyCardCollectMap_7T=historyCardCollectMap_7;
							
							if(!historyCardCollectMap_11.isEmpty())
							{
								int historyCardCollectMap_11_free=historyCardCollectMap_11.getFreeValue();
								int[] historyCardCollectMap_11Keys=historyCardCollectMap_11.getKeys();
								
								for(int historyCardCollectMap_11I=historyCardCollectMap_11Keys.Length-1;historyCardCollectMap_11I>=0;--historyCardCollectMap_11I)
								{
									if(historyCardCollectMap_11Keys[historyCardCollectMap_11I]!=historyCardCollectMap_11_free)
									{
										int historyCardCollectMap_11_14=historyCardCollectMap_11Keys[historyCardCollectMap_11I];
										
										historyCardCollectMap_7T.add(historyCardCollectMap_11_14);
									}
								}
							}
						}
						else
						{
							historyCardCollectMap_7=null;
							nullObjError("historyCardCollectMapU");
						}
						
						historyCardCollectMapT.put(historyCardCollectMap_10,historyCardCollectMap_7);
					}
				}
			}
		}
		else
		{
			historyCardCollectMap=null;
			nullObjError("historyCardCollectMap");
		}
		
	}
	
	/// <summary>
	/// Compares the fields one by one. data is cast without a type check, so it has to be a
	/// CardCollectPartData or the cast throws. Both maps null counts as equal, while one null and
	/// one present does not.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		CardCollectPartData mData=(CardCollectPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			// Equal sizes together with every key here matching in the source are enough, because
			// with the same count the other side has no room for an extra key.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<CardCollectData> funcDataMapSrc=mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_free=funcDataMap.getFreeValue();
				
				int[] funcDataMapKeys=funcDataMap.getKeys();
				CardCollectData[] funcDataMapValues=funcDataMap.getValues();
				CardCollectData funcDataMapV;
				CardCollectData funcDataMapV2;
				
				for(int funcDataMapI=funcDataMapKeys.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					if(funcDataMapKeys[funcDataMapI]!=funcDataMap_free)
					{
						funcDataMapV=funcDataMapValues[funcDataMapI];
						
						// get returns null both for a missing key and for a key mapped to null.
						// For example, with keys {1,2} against {1,3} and non-null values, key 2
						// finds null in the source and the method returns false.
						if((funcDataMapV2=funcDataMapSrc.get(funcDataMapKeys[funcDataMapI]))!=null)
						{
							if(funcDataMapV==null)
								return false;
							
							// Nested values are compared with dataEquals, not by reference.
							if(!funcDataMapV.dataEquals(funcDataMapV2))
								return false;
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
		
		if(mData.historyCardCollectMap!=null)
		{
			if(historyCardCollectMap==null)
				return false;
			
			if(historyCardCollectMap.size()!=mData.historyCardCollectMap.size())
				return false;
			
			IntObjectMap<IntSet> historyCardCollectMapSrc=mData.historyCardCollectMap;
			
			if(!historyCardCollectMap.isEmpty())
			{
				int historyCardCollectMap_free=historyCardCollectMap.getFreeValue();
				
				int[] historyCardCollectMapKeys=historyCardCollectMap.getKeys();
				IntSet[] historyCardCollectMapValues=historyCardCollectMap.getValues();
				IntSet historyCardCollectMapV;
				IntSet historyCardCollectMapV2;
				
				for(int historyCardCollectMapI=historyCardCollectMapKeys.Length-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
				{
					if(historyCardCollectMapKeys[historyCardCollectMapI]!=historyCardCollectMap_free)
					{
						historyCardCollectMapV=historyCardCollectMapValues[historyCardCollectMapI];
						
						if((historyCardCollectMapV2=historyCardCollectMapSrc.get(historyCardCollectMapKeys[historyCardCollectMapI]))!=null)
						{
							if(historyCardCollectMapV==null)
								return false;
							
							// Two inner sets are equal when their sizes match and every member of
							// this set is contained in the other.
							if(historyCardCollectMapV.size()!=historyCardCollectMapV2.size())
								return false;
							
							IntSet historyCardCollectMapV2Set=historyCardCollectMapV2;
							
							if(!historyCardCollectMapV.isEmpty())
							{
								int historyCardCollectMapV_free=historyCardCollectMapV.getFreeValue();
								
								int[] historyCardCollectMapVKeys=historyCardCollectMapV.getKeys();
								int historyCardCollectMapVKey;
								
								for(int _1=historyCardCollectMapVKeys.Length-1;_1>=0;--_1)
								{
									if(historyCardCollectMapVKeys[_1]!=historyCardCollectMapV_free)
									{
										historyCardCollectMapVKey=historyCardCollectMapVKeys[_1];
										
										if(!historyCardCollectMapV2Set.contains(historyCardCollectMapVKey))
											return false;
									}
								}
							}
						}
						else if(historyCardCollectMapV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(historyCardCollectMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Appends a readable dump to writer.sb. Each map is shown as its name, its type and its size,
	/// then one indented line per entry inside braces. For example, a funcDataMap holding only key
	/// 5 prints funcDataMap:Map&lt;int,CardCollectData&gt;(1), then a line starting with 5:
	/// followed by the nested object's own dump.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,CardCollectData>");
		
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_free=funcDataMap.getFreeValue();
				int[] funcDataMapKV1=funcDataMap.getKeys();
				CardCollectData[] funcDataMapVV2=funcDataMap.getValues();
				CardCollectData funcDataMapV;
				
				for(int funcDataMapI=funcDataMapKV1.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					if(funcDataMapKV1[funcDataMapI]!=funcDataMap_free)
					{
						funcDataMapV=funcDataMapVV2[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapKV1[funcDataMapI]);
						writer.sb.Append(':');
						
						if(funcDataMapV!=null)
						{
							funcDataMapV.writeDataString(writer);
						}
						else
						{
							// A null value prints as CardCollectData=null, so the dump carries on
							// to the remaining entries.
							writer.sb.Append("CardCollectData=null");
						}
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null map prints =null right after its type, with no size and no braces.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("historyCardCollectMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntSet>");
		
		if(historyCardCollectMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(historyCardCollectMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!historyCardCollectMap.isEmpty())
			{
				int historyCardCollectMap_free=historyCardCollectMap.getFreeValue();
				int[] historyCardCollectMapKV1=historyCardCollectMap.getKeys();
				IntSet[] historyCardCollectMapVV2=historyCardCollectMap.getValues();
				IntSet historyCardCollectMapV;
				
				for(int historyCardCollectMapI=historyCardCollectMapKV1.Length-1;historyCardCollectMapI>=0;--historyCardCollectMapI)
				{
					if(historyCardCollectMapKV1[historyCardCollectMapI]!=historyCardCollectMap_free)
					{
						historyCardCollectMapV=historyCardCollectMapVV2[historyCardCollectMapI];
						
						writer.writeTabs();
						writer.sb.Append(historyCardCollectMapKV1[historyCardCollectMapI]);
						writer.sb.Append(':');
						writer.sb.Append("Set<int>");
						
						// Inner sets use the same layout one level deeper: Set<int>, the size,
						// then one member per line inside braces.
						if(historyCardCollectMapV!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(historyCardCollectMapV.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							if(!historyCardCollectMapV.isEmpty())
							{
								int historyCardCollectMapV_free=historyCardCollectMapV.getFreeValue();
								int[] _K1=historyCardCollectMapV.getKeys();
								int _K2;
								
								for(int _1=_K1.Length-1;_1>=0;--_1)
								{
									if(_K1[_1]!=historyCardCollectMapV_free)
									{
										writer.writeTabs();
										_K2=_K1[_1];
										writer.sb.Append(_K2);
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
	/// Gives both maps new empty instances, which the write methods need to be non-null.
	/// </summary>
	public override void initDefault()
	{
		funcDataMap=new IntObjectMap<CardCollectData>();
		historyCardCollectMap=new IntObjectMap<IntSet>();
	}
	
	/// <summary>
	/// Drops both map references when the object is released to the pool. A later read recreates
	/// them, but writing before that takes the null-map branch.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
		historyCardCollectMap=null;
	}
	
}
