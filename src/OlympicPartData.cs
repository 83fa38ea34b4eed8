/*
 * Holds three nested integer-keyed collections (funcData, runningDatas and rankMap) and implements
 * the BaseData hooks for them: full and simple binary read/write, shallow and deep copy, equality
 * and a text dump. Every pass visits the fields in the same order: funcData, then runningDatas,
 * then rankMap. Each reader must consume exactly what its matching writer produced, so
 * toReadBytesFull/toWriteBytesFull and toReadBytesSimple/toWriteBytesSimple must change together.
 * Maps are walked through their raw key and value arrays, skipping slots whose key equals the
 * map's free value, while lists are walked by index. initDefault supplies empty collections and
 * toRelease drops them.
 */
using ShineEngine;

/// <summary>
/// 奥数数据(13233)
/// </summary>
public class OlympicPartData:BaseData
{
	/** 指定dataID(13233) */
	public const int dataID=13233;
	
	/// <summary>
	/// Three int-keyed levels ending in AchievementData: outer key, middle key, inner key. Every
	/// read and every toCopy builds the middle and inner maps as new objects, so references to old
	/// nested maps held elsewhere keep their old contents.
	/// </summary>
	public IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>> runningDatas;
	
	/// <summary>
	/// Two int-keyed levels ending in an ordered list. The byte passes keep list order, and
	/// toDataEquals compares lists position by position, so the same RankData items in a different
	/// order count as unequal.
	/// </summary>
	public IntObjectMap<IntObjectMap<SList<RankData>>> rankMap;
	
	/// <summary>
	/// Flat int-keyed map. It is declared last but is the first field on the wire. Moving
	/// declarations changes nothing, but moving the read or write blocks breaks compatibility with
	/// existing bytes.
	/// </summary>
	public IntObjectMap<OlympicData> funcData;
	
	/// <summary>
	/// Only stamps the inherited _dataID with the class constant; all three collections stay null
	/// until initDefault, a read or a copy fills them.
	/// </summary>
	public OlympicPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns a fixed literal, so renaming the class leaves this string unchanged.
	/// </summary>
	public override string getDataClassName(){ return "OlympicPartData";}
	
	/// <summary>
	/// Rebuilds all three fields in wire order inside one object frame. Existing top-level maps are
	/// cleared and reused, keeping their identity. Every nested map and list is newly allocated,
	/// and each element is validated against its expected type before it is stored.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The position returned here is passed to endReadObj after the last field, bracketing
		// everything this object reads.
		int startPos=stream.startReadObj();
		
		// The layout is a count, then that many key/value pairs. A count of zero leaves an empty
		// but non-null map.
		int funcDataLen=stream.readLen();
		// Clearing a reused map also empties it for any other object that shares it, for example
		// after toShadowCopy.
		if(funcData!=null)
		{
			funcData.clear();
			funcData.ensureCapacity(funcDataLen);
		}
		else
		{
			funcData=new IntObjectMap<OlympicData>(funcDataLen);
		}
		
		IntObjectMap<OlympicData> funcDataT=funcData;
		// The countdown index is only a counter. Entries are placed by key, so the order they
		// arrive in does not matter for maps.
		for(int funcDataI=funcDataLen-1;funcDataI>=0;--funcDataI)
		{
			int funcDataK=stream.readInt();
			OlympicData funcDataV;
			// Each value is a full data record read through readDataFullNotNull; the checks below
			// decide whether it can be stored as OlympicData.
			BaseData funcDataVT=stream.readDataFullNotNull();
			if(funcDataVT!=null)
			{
				// An OlympicData, or a subclass of it, is stored as is. Any other BaseData type is
				// not stored itself; a fresh OlympicData takes its fields instead.
				if(funcDataVT is OlympicData)
				{
					funcDataV=(OlympicData)funcDataVT;
				}
				else
				{
					funcDataV=new OlympicData();
					// When the type check fails, the mismatch goes to throwTypeReadError with the
					// expected and actual types before any copying.
					if(!funcDataVT.GetType().IsAssignableFrom(typeof(OlympicData)))
					{
						stream.throwTypeReadError(typeof(OlympicData),funcDataVT.GetType());
					}
					// shadowCopy copies field references from the read object into the new
					// OlympicData rather than cloning them.
					funcDataV.shadowCopy(funcDataVT);
				}
			}
			else
			{
				// A null is stored under its key as is; the writers later report such values
				// through nullObjError.
				funcDataV=null;
			}
			
			funcDataT.put(funcDataK,funcDataV);
		}
		
		// Same count-then-pairs pattern as funcData, but each value is itself a counted map,
		// nested two levels deep.
		int runningDatasLen=stream.readLen();
		if(runningDatas!=null)
		{
			runningDatas.clear();
			runningDatas.ensureCapacity(runningDatasLen);
		}
		else
		{
			runningDatas=new IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>>(runningDatasLen);
		}
		
		IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>> runningDatasT=runningDatas;
		for(int runningDatasI=runningDatasLen-1;runningDatasI>=0;--runningDatasI)
		{
			int runningDatasK=stream.readInt();
			// The middle map's own count follows its key immediately, with no separator.
			int runningDatasVLen=stream.readLen();
			// A new map is allocated at its final size, so a stale nested map is never reused.
			IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=new IntObjectMap<IntObjectMap<AchievementData>>(runningDatasVLen);
			IntObjectMap<IntObjectMap<AchievementData>> runningDatasVT=runningDatasV;
			for(int runningDatasVI=runningDatasVLen-1;runningDatasVI>=0;--runningDatasVI)
			{
				int runningDatasVK=stream.readInt();
				int runningDatasVVLen=stream.readLen();
				IntObjectMap<AchievementData> runningDatasVV=new IntObjectMap<AchievementData>(runningDatasVVLen);
				IntObjectMap<AchievementData> runningDatasVVT=runningDatasVV;
				for(int runningDatasVVI=runningDatasVVLen-1;runningDatasVVI>=0;--runningDatasVVI)
				{
					// The innermost key comes directly before its AchievementData record.
					int runningDatasVVK=stream.readInt();
					AchievementData runningDatasVVV;
					BaseData runningDatasVVVT=stream.readDataFullNotNull();
					if(runningDatasVVVT!=null)
					{
						// Same accept, shadow-copy or report logic as for funcData, here against
						// AchievementData.
						if(runningDatasVVVT is AchievementData)
						{
							runningDatasVVV=(AchievementData)runningDatasVVVT;
						}
						else
						{
							runningDatasVVV=new AchievementData();
							if(!runningDatasVVVT.GetType().IsAssignableFrom(typeof(AchievementData)))
							{
								stream.throwTypeReadError(typeof(AchievementData),runningDatasVVVT.GetType());
							}
							runningDatasVVV.shadowCopy(runningDatasVVVT);
						}
					}
					else
					{
						runningDatasVVV=null;
					}
					
					// Inner entries are filled first, and the inner map is put into its parent
					// only after its loop finishes.
					runningDatasVVT.put(runningDatasVVK,runningDatasVVV);
				}
				
				runningDatasVT.put(runningDatasVK,runningDatasVV);
			}
			
			// The outer put happens after the whole subtree is read, so an exception partway
			// through leaves that outer key absent.
			runningDatasT.put(runningDatasK,runningDatasV);
		}
		
		// rankMap has two counted map levels, then a counted list of RankData records with no
		// keys.
		int rankMapLen=stream.readLen();
		if(rankMap!=null)
		{
			rankMap.clear();
			rankMap.ensureCapacity(rankMapLen);
		}
		else
		{
			rankMap=new IntObjectMap<IntObjectMap<SList<RankData>>>(rankMapLen);
		}
		
		IntObjectMap<IntObjectMap<SList<RankData>>> rankMapT=rankMap;
		for(int rankMapI=rankMapLen-1;rankMapI>=0;--rankMapI)
		{
			int rankMapK=stream.readInt();
			// The middle map's count comes right after the outer key.
			int rankMapVLen=stream.readLen();
			IntObjectMap<SList<RankData>> rankMapV=new IntObjectMap<SList<RankData>>(rankMapVLen);
			IntObjectMap<SList<RankData>> rankMapVT=rankMapV;
			for(int rankMapVI=rankMapVLen-1;rankMapVI>=0;--rankMapVI)
			{
				int rankMapVK=stream.readInt();
				int rankMapVVLen=stream.readLen();
				// The list starts without a capacity hint even though its length was just read.
				SList<RankData> rankMapVV=new SList<RankData>();
				SList<RankData> rankMapVVT=rankMapVV;
				// Elements arrive in the writer's index order.
				for(int rankMapVVI=rankMapVVLen-1;rankMapVVI>=0;--rankMapVVI)
				{
					RankData rankMapVVV;
					BaseData rankMapVVVT=stream.readDataFullNotNull();
					if(rankMapVVVT!=null)
					{
						if(rankMapVVVT is RankData)
						{
							rankMapVVV=(RankData)rankMapVVVT;
						}
						else
						{
							rankMapVVV=new RankData();
							if(!rankMapVVVT.GetType().IsAssignableFrom(typeof(RankData)))
							{
								stream.throwTypeReadError(typeof(RankData),rankMapVVVT.GetType());
							}
							rankMapVVV.shadowCopy(rankMapVVVT);
						}
					}
					else
					{
						rankMapVVV=null;
					}
					
					// Appending in read order puts each element back at the index it had when
					// written.
					rankMapVVT.add(rankMapVVV);
				}
				
				rankMapVT.put(rankMapVK,rankMapVV);
			}
			
			rankMapT.put(rankMapK,rankMapV);
		}
		
		// Closes the frame opened by startReadObj using the saved position.
		stream.endReadObj(startPos);
	}
	
	/// <summary>
	/// Writes the exact layout toReadBytesFull expects: per map a count, then for each occupied
	/// slot the key and its value, recursing through nested levels. List levels write a count and
	/// then elements in index order.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens an object frame that endWriteObj closes with this position after the last field.
		int startPos=stream.startWriteObj();
		
		if(funcData!=null)
		{
			// The reader loops exactly this many times, so this count must equal the number of
			// slots that pass the free-value test below.
			stream.writeLen(funcData.size());
			
			// An empty map writes only its count of 0.
			if(!funcData.isEmpty())
			{
				// Slots whose key equals the free value are unused and carry no entry.
				int funcDataFreeValue=funcData.getFreeValue();
				int[] funcDataKeys=funcData.getKeys();
				OlympicData[] funcDataValues=funcData.getValues();
				// Walking the backing array from the end means the wire order follows slot layout,
				// not insertion order. The reader puts by key, so this does not matter.
				for(int funcDataI=funcDataKeys.Length-1;funcDataI>=0;--funcDataI)
				{
					int funcDataK=funcDataKeys[funcDataI];
					if(funcDataK!=funcDataFreeValue)
					{
						OlympicData funcDataV=funcDataValues[funcDataI];
						stream.writeInt(funcDataK);
						
						// A null value is not encoded; it is reported by name through
						// nullObjError.
						if(funcDataV!=null)
						{
							stream.writeDataFullNotNull(funcDataV);
						}
						else
						{
							nullObjError("funcDataV");
						}
					}
				}
			}
		}
		else
		{
			// A null top-level map writes no count and is reported by name.
			nullObjError("funcData");
		}
		
		if(runningDatas!=null)
		{
			// Each key below is followed by its nested map's count, mirroring the read loop.
			stream.writeLen(runningDatas.size());
			
			if(!runningDatas.isEmpty())
			{
				int runningDatasFreeValue=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<IntObjectMap<AchievementData>>[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length-1;runningDatasI>=0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFreeValue)
					{
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=runningDatasValues[runningDatasI];
						// For runningDatas = {5:{2:{7:a}}} the output is: len 1, int 5, len 1, int
						// 2, len 1, int 7, then a's full encoding.
						stream.writeInt(runningDatasK);
						
						if(runningDatasV!=null)
						{
							stream.writeLen(runningDatasV.size());
							
							if(!runningDatasV.isEmpty())
							{
								int runningDatasVFreeValue=runningDatasV.getFreeValue();
								int[] runningDatasVKeys=runningDatasV.getKeys();
								IntObjectMap<AchievementData>[] runningDatasVValues=runningDatasV.getValues();
								for(int runningDatasVI=runningDatasVKeys.Length-1;runningDatasVI>=0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];
									if(runningDatasVK!=runningDatasVFreeValue)
									{
										IntObjectMap<AchievementData> runningDatasVV=runningDatasVValues[runningDatasVI];
										stream.writeInt(runningDatasVK);
										
										if(runningDatasVV!=null)
										{
											stream.writeLen(runningDatasVV.size());
											
											if(!runningDatasVV.isEmpty())
											{
												int runningDatasVVFreeValue=runningDatasVV.getFreeValue();
												int[] runningDatasVVKeys=runningDatasVV.getKeys();
												AchievementData[] runningDatasVVValues=runningDatasVV.getValues();
												for(int runningDatasVVI=runningDatasVVKeys.Length-1;runningDatasVVI>=0;--runningDatasVVI)
												{
													int runningDatasVVK=runningDatasVVKeys[runningDatasVVI];
													if(runningDatasVVK!=runningDatasVVFreeValue)
													{
														AchievementData runningDatasVVV=runningDatasVVValues[runningDatasVVI];
														stream.writeInt(runningDatasVVK);
														
														if(runningDatasVVV!=null)
														{
															// Leaves use the full record encoding, matching
															// readDataFullNotNull on the read side.
															stream.writeDataFullNotNull(runningDatasVVV);
														}
														else
														{
															nullObjError("runningDatasVVV");
														}
													}
												}
											}
										}
										else
										{
											nullObjError("runningDatasVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDatas");
		}
		
		if(rankMap!=null)
		{
			// rankMap follows the same map pattern for two levels, then switches to a list.
			stream.writeLen(rankMap.size());
			
			if(!rankMap.isEmpty())
			{
				int rankMapFreeValue=rankMap.getFreeValue();
				int[] rankMapKeys=rankMap.getKeys();
				IntObjectMap<SList<RankData>>[] rankMapValues=rankMap.getValues();
				for(int rankMapI=rankMapKeys.Length-1;rankMapI>=0;--rankMapI)
				{
					int rankMapK=rankMapKeys[rankMapI];
					if(rankMapK!=rankMapFreeValue)
					{
						IntObjectMap<SList<RankData>> rankMapV=rankMapValues[rankMapI];
						stream.writeInt(rankMapK);
						
						if(rankMapV!=null)
						{
							stream.writeLen(rankMapV.size());
							
							if(!rankMapV.isEmpty())
							{
								int rankMapVFreeValue=rankMapV.getFreeValue();
								int[] rankMapVKeys=rankMapV.getKeys();
								SList<RankData>[] rankMapVValues=rankMapV.getValues();
								for(int rankMapVI=rankMapVKeys.Length-1;rankMapVI>=0;--rankMapVI)
								{
									int rankMapVK=rankMapVKeys[rankMapVI];
									if(rankMapVK!=rankMapVFreeValue)
									{
										SList<RankData> rankMapVV=rankMapVValues[rankMapVI];
										stream.writeInt(rankMapVK);
										
										if(rankMapVV!=null)
										{
											// A list writes its element count and then elements
											// only, without indices.
											stream.writeLen(rankMapVV.size());
											
											if(!rankMapVV.isEmpty())
											{
												RankData[] rankMapVVValues=rankMapVV.getValues();
												// The loop bound comes from length(), not from the
												// backing array's Length, and runs forward so
												// element order is kept.
												for(int rankMapVVI=0,rankMapVVLen=rankMapVV.length();rankMapVVI<rankMapVVLen;++rankMapVVI)
												{
													RankData rankMapVVV=rankMapVVValues[rankMapVVI];
													if(rankMapVVV!=null)
													{
														stream.writeDataFullNotNull(rankMapVVV);
													}
													else
													{
														nullObjError("rankMapVVV");
													}
												}
											}
										}
										else
										{
											nullObjError("rankMapVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("rankMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("rankMap");
		}
		
		// Closes the frame opened at startPos.
		stream.endWriteObj(startPos);
	}
	
	/// <summary>
	/// Same field order and count/key layout as toReadBytesFull, but with no object frame. Values
	/// are read with readDataSimpleNotNull and cast directly, with no shadow-copy fallback.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Existing top-level maps are cleared and reused here just as in the full reader.
		int funcDataLen=stream.readLen();
		if(funcData!=null)
		{
			funcData.clear();
			funcData.ensureCapacity(funcDataLen);
		}
		else
		{
			funcData=new IntObjectMap<OlympicData>(funcDataLen);
		}
		
		IntObjectMap<OlympicData> funcDataT=funcData;
		for(int funcDataI=funcDataLen-1;funcDataI>=0;--funcDataI)
		{
			int funcDataK=stream.readInt();
			// A direct C# cast: a record of another type raises InvalidCastException, while a null
			// passes through and is stored.
			OlympicData funcDataV=(OlympicData)stream.readDataSimpleNotNull();
			funcDataT.put(funcDataK,funcDataV);
		}
		
		// Middle and inner maps are again newly allocated, sized from the counts read.
		int runningDatasLen=stream.readLen();
		if(runningDatas!=null)
		{
			runningDatas.clear();
			runningDatas.ensureCapacity(runningDatasLen);
		}
		else
		{
			runningDatas=new IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>>(runningDatasLen);
		}
		
		IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>> runningDatasT=runningDatas;
		for(int runningDatasI=runningDatasLen-1;runningDatasI>=0;--runningDatasI)
		{
			int runningDatasK=stream.readInt();
			int runningDatasVLen=stream.readLen();
			IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=new IntObjectMap<IntObjectMap<AchievementData>>(runningDatasVLen);
			IntObjectMap<IntObjectMap<AchievementData>> runningDatasVT=runningDatasV;
			for(int runningDatasVI=runningDatasVLen-1;runningDatasVI>=0;--runningDatasVI)
			{
				int runningDatasVK=stream.readInt();
				int runningDatasVVLen=stream.readLen();
				IntObjectMap<AchievementData> runningDatasVV=new IntObjectMap<AchievementData>(runningDatasVVLen);
				IntObjectMap<AchievementData> runningDatasVVT=runningDatasVV;
				for(int runningDatasVVI=runningDatasVVLen-1;runningDatasVVI>=0;--runningDatasVVI)
				{
					int runningDatasVVK=stream.readInt();
					// AchievementData leaves use the same direct cast as funcData values.
					AchievementData runningDatasVVV=(AchievementData)stream.readDataSimpleNotNull();
					runningDatasVVT.put(runningDatasVVK,runningDatasVVV);
				}
				
				runningDatasVT.put(runningDatasVK,runningDatasVV);
			}
			
			runningDatasT.put(runningDatasK,runningDatasV);
		}
		
		// The rankMap list contents come back in written index order.
		int rankMapLen=stream.readLen();
		if(rankMap!=null)
		{
			rankMap.clear();
			rankMap.ensureCapacity(rankMapLen);
		}
		else
		{
			rankMap=new IntObjectMap<IntObjectMap<SList<RankData>>>(rankMapLen);
		}
		
		IntObjectMap<IntObjectMap<SList<RankData>>> rankMapT=rankMap;
		for(int rankMapI=rankMapLen-1;rankMapI>=0;--rankMapI)
		{
			int rankMapK=stream.readInt();
			int rankMapVLen=stream.readLen();
			IntObjectMap<SList<RankData>> rankMapV=new IntObjectMap<SList<RankData>>(rankMapVLen);
			IntObjectMap<SList<RankData>> rankMapVT=rankMapV;
			for(int rankMapVI=rankMapVLen-1;rankMapVI>=0;--rankMapVI)
			{
				int rankMapVK=stream.readInt();
				int rankMapVVLen=stream.readLen();
				// The list gets no capacity hint, so it grows as elements are added.
				SList<RankData> rankMapVV=new SList<RankData>();
				SList<RankData> rankMapVVT=rankMapVV;
				for(int rankMapVVI=rankMapVVLen-1;rankMapVVI>=0;--rankMapVVI)
				{
					// The cast has the same behaviour as above for RankData.
					RankData rankMapVVV=(RankData)stream.readDataSimpleNotNull();
					rankMapVVT.add(rankMapVVV);
				}
				
				rankMapVT.put(rankMapVK,rankMapVV);
			}
			
			rankMapT.put(rankMapK,rankMapV);
		}
	}
	
	/// <summary>
	/// Mirror of toWriteBytesFull without startWriteObj/endWriteObj, using writeDataSimpleNotNull
	/// for every leaf. It must stay aligned with toReadBytesSimple, not with the full reader.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcData!=null)
		{
			stream.writeLen(funcData.size());
			
			if(!funcData.isEmpty())
			{
				// Free-value slots are skipped exactly as in the full writer, keeping the count
				// written above consistent.
				int funcDataFreeValue=funcData.getFreeValue();
				int[] funcDataKeys=funcData.getKeys();
				OlympicData[] funcDataValues=funcData.getValues();
				for(int funcDataI=funcDataKeys.Length-1;funcDataI>=0;--funcDataI)
				{
					int funcDataK=funcDataKeys[funcDataI];
					if(funcDataK!=funcDataFreeValue)
					{
						OlympicData funcDataV=funcDataValues[funcDataI];
						stream.writeInt(funcDataK);
						
						if(funcDataV!=null)
						{
							// Simple encoding of the leaf value.
							stream.writeDataSimpleNotNull(funcDataV);
						}
						else
						{
							nullObjError("funcDataV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcData");
		}
		
		if(runningDatas!=null)
		{
			// The nesting pattern here is identical to the full writer; only the leaf encoding
			// differs.
			stream.writeLen(runningDatas.size());
			
			if(!runningDatas.isEmpty())
			{
				int runningDatasFreeValue=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<IntObjectMap<AchievementData>>[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length-1;runningDatasI>=0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFreeValue)
					{
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=runningDatasValues[runningDatasI];
						stream.writeInt(runningDatasK);
						
						if(runningDatasV!=null)
						{
							stream.writeLen(runningDatasV.size());
							
							if(!runningDatasV.isEmpty())
							{
								int runningDatasVFreeValue=runningDatasV.getFreeValue();
								int[] runningDatasVKeys=runningDatasV.getKeys();
								IntObjectMap<AchievementData>[] runningDatasVValues=runningDatasV.getValues();
								for(int runningDatasVI=runningDatasVKeys.Length-1;runningDatasVI>=0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];
									if(runningDatasVK!=runningDatasVFreeValue)
									{
										IntObjectMap<AchievementData> runningDatasVV=runningDatasVValues[runningDatasVI];
										stream.writeInt(runningDatasVK);
										
										if(runningDatasVV!=null)
										{
											stream.writeLen(runningDatasVV.size());
											
											if(!runningDatasVV.isEmpty())
											{
												int runningDatasVVFreeValue=runningDatasVV.getFreeValue();
												int[] runningDatasVVKeys=runningDatasVV.getKeys();
												AchievementData[] runningDatasVVValues=runningDatasVV.getValues();
												for(int runningDatasVVI=runningDatasVVKeys.Length-1;runningDatasVVI>=0;--runningDatasVVI)
												{
													int runningDatasVVK=runningDatasVVKeys[runningDatasVVI];
													if(runningDatasVVK!=runningDatasVVFreeValue)
													{
														AchievementData runningDatasVVV=runningDatasVVValues[runningDatasVVI];
														stream.writeInt(runningDatasVVK);
														
														if(runningDatasVVV!=null)
														{
															// Simple encoding of the AchievementData leaf.
															stream.writeDataSimpleNotNull(runningDatasVVV);
														}
														else
														{
															nullObjError("runningDatasVVV");
														}
													}
												}
											}
										}
										else
										{
											nullObjError("runningDatasVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDatas");
		}
		
		if(rankMap!=null)
		{
			stream.writeLen(rankMap.size());
			
			if(!rankMap.isEmpty())
			{
				int rankMapFreeValue=rankMap.getFreeValue();
				int[] rankMapKeys=rankMap.getKeys();
				IntObjectMap<SList<RankData>>[] rankMapValues=rankMap.getValues();
				for(int rankMapI=rankMapKeys.Length-1;rankMapI>=0;--rankMapI)
				{
					int rankMapK=rankMapKeys[rankMapI];
					if(rankMapK!=rankMapFreeValue)
					{
						IntObjectMap<SList<RankData>> rankMapV=rankMapValues[rankMapI];
						stream.writeInt(rankMapK);
						
						if(rankMapV!=null)
						{
							stream.writeLen(rankMapV.size());
							
							if(!rankMapV.isEmpty())
							{
								int rankMapVFreeValue=rankMapV.getFreeValue();
								int[] rankMapVKeys=rankMapV.getKeys();
								SList<RankData>[] rankMapVValues=rankMapV.getValues();
								for(int rankMapVI=rankMapVKeys.Length-1;rankMapVI>=0;--rankMapVI)
								{
									int rankMapVK=rankMapVKeys[rankMapVI];
									if(rankMapVK!=rankMapVFreeValue)
									{
										SList<RankData> rankMapVV=rankMapVValues[rankMapVI];
										stream.writeInt(rankMapVK);
										
										if(rankMapVV!=null)
										{
											// List count and then elements in index order, with no
											// keys.
											stream.writeLen(rankMapVV.size());
											
											if(!rankMapVV.isEmpty())
											{
												RankData[] rankMapVVValues=rankMapVV.getValues();
												for(int rankMapVVI=0,rankMapVVLen=rankMapVV.length();rankMapVVI<rankMapVVLen;++rankMapVVI)
												{
													RankData rankMapVVV=rankMapVVValues[rankMapVVI];
													if(rankMapVVV!=null)
													{
														// Simple encoding of each RankData element.
														stream.writeDataSimpleNotNull(rankMapVVV);
													}
													else
													{
														nullObjError("rankMapVVV");
													}
												}
											}
										}
										else
										{
											nullObjError("rankMapVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("rankMapV");
						}
					}
				}
				
				return;
			}
		}
		else
		{
			nullObjError("rankMap");
		}
	}
	
	/// <summary>
	/// Does nothing when data is not an OlympicPartData. Otherwise it assigns the three map
	/// references, so both objects share the same collections. A later read or toCopy on either one
	/// clears and refills the top-level maps the other still sees.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OlympicPartData))
			return;
		
		OlympicPartData mData=(OlympicPartData)data;
		funcData=mData.funcData;
		runningDatas=mData.runningDatas;
		rankMap=mData.rankMap;
	}
	
	/// <summary>
	/// Deep copy. Top-level maps are cleared and reused, nested maps and lists are newly allocated
	/// at the source's size, and every leaf is produced by clone(). The source and this object then
	/// share no collection or data instance.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OlympicPartData))
			return;
		
		OlympicPartData mData=(OlympicPartData)data;
		
		// When the source field is null, this field is set to null as well and nullObjError is
		// called.
		if(mData.funcData!=null)
		{
			if(funcData!=null)
			{
				funcData.clear();
				// ensureCapacity is sized from the source count, so reusing a smaller existing map
				// still fits every entry.
				funcData.ensureCapacity(mData.funcData.size());
			}
			else
			{
				funcData=new IntObjectMap<OlympicData>(mData.funcData.size());
			}
			
			IntObjectMap<OlympicData> funcDataT=funcData;
			
			if(!mData.funcData.isEmpty())
			{
				// The source's free value, not this map's, decides which source slots are empty.
				int funcDataFreeValue=mData.funcData.getFreeValue();
				int[] funcDataKeys=mData.funcData.getKeys();
				OlympicData[] funcDataValues=mData.funcData.getValues();
				for(int funcDataI=funcDataKeys.Length-1;funcDataI>=0;--funcDataI)
				{
					int funcDataK=funcDataKeys[funcDataI];
					if(funcDataK!=funcDataFreeValue)
					{
						OlympicData funcDataV=funcDataValues[funcDataI];
						OlympicData funcDataU;
						if(funcDataV!=null)
						{
							// clone() is cast back to OlympicData, so the clone must return the
							// same type.
							funcDataU=(OlympicData)funcDataV.clone();
						}
						else
						{
							// A null source value is stored as null under its key after being
							// reported.
							funcDataU=null;
							nullObjError("funcDataU");
						}
						
						funcDataT.put(funcDataK,funcDataU);
					}
				}
			}
		}
		else
		{
			funcData=null;
			nullObjError("funcData");
		}
		
		if(mData.runningDatas!=null)
		{
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(mData.runningDatas.size());
			}
			else
			{
				runningDatas=new IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>>(mData.runningDatas.size());
			}
			
			IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>> runningDatasT=runningDatas;
			
			if(!mData.runningDatas.isEmpty())
			{
				int runningDatasFreeValue=mData.runningDatas.getFreeValue();
				int[] runningDatasKeys=mData.runningDatas.getKeys();
				IntObjectMap<IntObjectMap<AchievementData>>[] runningDatasValues=mData.runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length-1;runningDatasI>=0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFreeValue)
					{
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=runningDatasValues[runningDatasI];
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasU;
						if(runningDatasV!=null)
						{
							// A new middle map matching the source size is built before its
							// children are copied into it.
							runningDatasU=new IntObjectMap<IntObjectMap<AchievementData>>(runningDatasV.size());
							IntObjectMap<IntObjectMap<AchievementData>> runningDatasUT=runningDatasU;
							
							if(!runningDatasV.isEmpty())
							{
								int runningDatasVFreeValue=runningDatasV.getFreeValue();
								int[] runningDatasVKeys=runningDatasV.getKeys();
								IntObjectMap<AchievementData>[] runningDatasVValues=runningDatasV.getValues();
								for(int runningDatasVI=runningDatasVKeys.Length-1;runningDatasVI>=0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];
									if(runningDatasVK!=runningDatasVFreeValue)
									{
										IntObjectMap<AchievementData> runningDatasVV=runningDatasVValues[runningDatasVI];
										IntObjectMap<AchievementData> runningDatasUU;
										if(runningDatasVV!=null)
										{
											// The innermost map is also new, so changing the copy
											// never touches the source's nested maps.
											runningDatasUU=new IntObjectMap<AchievementData>(runningDatasVV.size());
											IntObjectMap<AchievementData> runningDatasUUT=runningDatasUU;
											
											if(!runningDatasVV.isEmpty())
											{
												int runningDatasVVFreeValue=runningDatasVV.getFreeValue();
												int[] runningDatasVVKeys=runningDatasVV.getKeys();
												AchievementData[] runningDatasVVValues=runningDatasVV.getValues();
												for(int runningDatasVVI=runningDatasVVKeys.Length-1;runningDatasVVI>=0;--runningDatasVVI)
												{
													int runningDatasVVK=runningDatasVVKeys[runningDatasVVI];
													if(runningDatasVVK!=runningDatasVVFreeValue)
													{
														AchievementData runningDatasVVV=runningDatasVVValues[runningDatasVVI];
														AchievementData runningDatasUUU;
														if(runningDatasVVV!=null)
														{
															// Each AchievementData is cloned, not shared.
															runningDatasUUU=(AchievementData)runningDatasVVV.clone();
														}
														else
														{
															runningDatasUUU=null;
															nullObjError("runningDatasUUU");
														}
														
														runningDatasUUT.put(runningDatasVVK,runningDatasUUU);
													}
												}
											}
										}
										else
										{
											runningDatasUU=null;
											nullObjError("runningDatasUU");
										}
										
										// The nested map, or null for a null source, is put under
										// the same key as in the source.
										runningDatasUT.put(runningDatasVK,runningDatasUU);
									}
								}
							}
						}
						else
						{
							runningDatasU=null;
							nullObjError("runningDatasU");
						}
						
						runningDatasT.put(runningDatasK,runningDatasU);
					}
				}
			}
		}
		else
		{
			runningDatas=null;
			nullObjError("runningDatas");
		}
		
		if(mData.rankMap!=null)
		{
			if(rankMap!=null)
			{
				rankMap.clear();
				rankMap.ensureCapacity(mData.rankMap.size());
			}
			else
			{
				// rankMap follows the same reuse-top, allocate-nested rule.
				rankMap=new IntObjectMap<IntObjectMap<SList<RankData>>>(mData.rankMap.size());
			}
			
			IntObjectMap<IntObjectMap<SList<RankData>>> rankMapT=rankMap;
			
			if(!mData.rankMap.isEmpty())
			{
				int rankMapFreeValue=mData.rankMap.getFreeValue();
				int[] rankMapKeys=mData.rankMap.getKeys();
				IntObjectMap<SList<RankData>>[] rankMapValues=mData.rankMap.getValues();
				for(int rankMapI=rankMapKeys.Length-1;rankMapI>=0;--rankMapI)
				{
					int rankMapK=rankMapKeys[rankMapI];
					if(rankMapK!=rankMapFreeValue)
					{
						IntObjectMap<SList<RankData>> rankMapV=rankMapValues[rankMapI];
						IntObjectMap<SList<RankData>> rankMapU;
						if(rankMapV!=null)
						{
							rankMapU=new IntObjectMap<SList<RankData>>(rankMapV.size());
							IntObjectMap<SList<RankData>> rankMapUT=rankMapU;
							
							if(!rankMapV.isEmpty())
							{
								int rankMapVFreeValue=rankMapV.getFreeValue();
								int[] rankMapVKeys=rankMapV.getKeys();
								SList<RankData>[] rankMapVValues=rankMapV.getValues();
								for(int rankMapVI=rankMapVKeys.Length-1;rankMapVI>=0;--rankMapVI)
								{
									int rankMapVK=rankMapVKeys[rankMapVI];
									if(rankMapVK!=rankMapVFreeValue)
									{
										SList<RankData> rankMapVV=rankMapVValues[rankMapVI];
										SList<RankData> rankMapUU;
										if(rankMapVV!=null)
										{
											// A new list for each key; elements are appended below
											// in source index order.
											rankMapUU=new SList<RankData>();
											SList<RankData> rankMapUUT=rankMapUU;
											
											if(!rankMapVV.isEmpty())
											{
												RankData[] rankMapVVValues=rankMapVV.getValues();
												for(int rankMapVVI=0,rankMapVVLen=rankMapVV.length();rankMapVVI<rankMapVVLen;++rankMapVVI)
												{
													RankData rankMapVVV=rankMapVVValues[rankMapVVI];
													RankData rankMapUUU;
													if(rankMapVVV!=null)
													{
														// Each RankData element is cloned in place order, so
														// positions match the source.
														rankMapUUU=(RankData)rankMapVVV.clone();
													}
													else
													{
														rankMapUUU=null;
														nullObjError("rankMapUUU");
													}
													
													rankMapUUT.add(rankMapUUU);
												}
											}
										}
										else
										{
											rankMapUU=null;
											nullObjError("rankMapUU");
										}
										
										rankMapUT.put(rankMapVK,rankMapUU);
									}
								}
							}
						}
						else
						{
							rankMapU=null;
							nullObjError("rankMapU");
						}
						
						rankMapT.put(rankMapK,rankMapU);
					}
				}
				
				return;
			}
		}
		else
		{
			rankMap=null;
			nullObjError("rankMap");
		}
	}
	
	/// <summary>
	/// The cast assumes the caller passes an OlympicPartData. Fields are compared in the same order
	/// as elsewhere, and the method returns false at the first difference.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		OlympicPartData mData=(OlympicPartData)data;
		
		// Both null counts as equal for a field, and exactly one null counts as unequal.
		if(mData.funcData!=null)
		{
			if(funcData==null)
				return false;
			// Equal sizes plus every key of this map matching in the other means the key sets are
			// the same. For example, {1:a,2:b} and {1:a,3:b} have the same size, but key 2 gets
			// null from the other map while b is not null, so the result is false.
			if(funcData.size()!=mData.funcData.size())
				return false;
			
			IntObjectMap<OlympicData> funcDataR=mData.funcData;
			
			if(!funcData.isEmpty())
			{
				int funcDataFreeValue=funcData.getFreeValue();
				int[] funcDataKeys=funcData.getKeys();
				OlympicData[] funcDataValues=funcData.getValues();
				for(int funcDataI=funcDataKeys.Length-1;funcDataI>=0;--funcDataI)
				{
					int funcDataK=funcDataKeys[funcDataI];
					if(funcDataK!=funcDataFreeValue)
					{
						OlympicData funcDataV=funcDataValues[funcDataI];
						// The other side is looked up by key, so differences in slot layout
						// between the two maps do not matter.
						OlympicData funcDataU=funcDataR.get(funcDataK);
						if(funcDataU!=null)
						{
							if(funcDataV==null)
								return false;
							// Leaves are compared with dataEquals, not by reference.
							if(!funcDataV.dataEquals(funcDataU))
								return false;
						}
						else if(funcDataV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(funcData!=null)
		{
			return false;
		}
		
		if(mData.runningDatas!=null)
		{
			if(runningDatas==null)
				return false;
			if(runningDatas.size()!=mData.runningDatas.size())
				return false;
			
			IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>> runningDatasR=mData.runningDatas;
			
			if(!runningDatas.isEmpty())
			{
				int runningDatasFreeValue=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<IntObjectMap<AchievementData>>[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length-1;runningDatasI>=0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFreeValue)
					{
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=runningDatasValues[runningDatasI];
						// The same size-then-lookup rule is applied at each nested map level.
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasU=runningDatasR.get(runningDatasK);
						if(runningDatasU!=null)
						{
							if(runningDatasV==null)
								return false;
							if(runningDatasV.size()!=runningDatasU.size())
								return false;
							
							IntObjectMap<IntObjectMap<AchievementData>> runningDatasVR=runningDatasU;
							
							if(!runningDatasV.isEmpty())
							{
								int runningDatasVFreeValue=runningDatasV.getFreeValue();
								int[] runningDatasVKeys=runningDatasV.getKeys();
								IntObjectMap<AchievementData>[] runningDatasVValues=runningDatasV.getValues();
								for(int runningDatasVI=runningDatasVKeys.Length-1;runningDatasVI>=0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];
									if(runningDatasVK!=runningDatasVFreeValue)
									{
										IntObjectMap<AchievementData> runningDatasVV=runningDatasVValues[runningDatasVI];
										IntObjectMap<AchievementData> runningDatasVU=runningDatasVR.get(runningDatasVK);
										if(runningDatasVU!=null)
										{
											if(runningDatasVV==null)
												return false;
											// Inner sizes are checked before entries, so a missing
											// inner key is caught even when every key present
											// matches.
											if(runningDatasVV.size()!=runningDatasVU.size())
												return false;
											
											IntObjectMap<AchievementData> runningDatasVVR=runningDatasVU;
											
											if(!runningDatasVV.isEmpty())
											{
												int runningDatasVVFreeValue=runningDatasVV.getFreeValue();
												int[] runningDatasVVKeys=runningDatasVV.getKeys();
												AchievementData[] runningDatasVVValues=runningDatasVV.getValues();
												for(int runningDatasVVI=runningDatasVVKeys.Length-1;runningDatasVVI>=0;--runningDatasVVI)
												{
													int runningDatasVVK=runningDatasVVKeys[runningDatasVVI];
													if(runningDatasVVK!=runningDatasVVFreeValue)
													{
														AchievementData runningDatasVVV=runningDatasVVValues[runningDatasVVI];
														AchievementData runningDatasVVU=runningDatasVVR.get(runningDatasVVK);
														if(runningDatasVVU!=null)
														{
															if(runningDatasVVV==null)
																return false;
															// AchievementData leaves are compared by content.
															if(!runningDatasVVV.dataEquals(runningDatasVVU))
																return false;
														}
														else if(runningDatasVVV!=null)
														{
															return false;
														}
													}
												}
											}
										}
										else if(runningDatasVV!=null)
										{
											return false;
										}
									}
								}
							}
						}
						else if(runningDatasV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(runningDatas!=null)
		{
			return false;
		}
		
		if(mData.rankMap!=null)
		{
			if(rankMap==null)
				return false;
			if(rankMap.size()!=mData.rankMap.size())
				return false;
			
			IntObjectMap<IntObjectMap<SList<RankData>>> rankMapR=mData.rankMap;
			
			if(!rankMap.isEmpty())
			{
				int rankMapFreeValue=rankMap.getFreeValue();
				int[] rankMapKeys=rankMap.getKeys();
				IntObjectMap<SList<RankData>>[] rankMapValues=rankMap.getValues();
				for(int rankMapI=rankMapKeys.Length-1;rankMapI>=0;--rankMapI)
				{
					int rankMapK=rankMapKeys[rankMapI];
					if(rankMapK!=rankMapFreeValue)
					{
						IntObjectMap<SList<RankData>> rankMapV=rankMapValues[rankMapI];
						IntObjectMap<SList<RankData>> rankMapU=rankMapR.get(rankMapK);
						if(rankMapU!=null)
						{
							if(rankMapV==null)
								return false;
							if(rankMapV.size()!=rankMapU.size())
								return false;
							
							IntObjectMap<SList<RankData>> rankMapVR=rankMapU;
							
							if(!rankMapV.isEmpty())
							{
								int rankMapVFreeValue=rankMapV.getFreeValue();
								int[] rankMapVKeys=rankMapV.getKeys();
								SList<RankData>[] rankMapVValues=rankMapV.getValues();
								for(int rankMapVI=rankMapVKeys.Length-1;rankMapVI>=0;--rankMapVI)
								{
									int rankMapVK=rankMapVKeys[rankMapVI];
									if(rankMapVK!=rankMapVFreeValue)
									{
										SList<RankData> rankMapVV=rankMapVValues[rankMapVI];
										SList<RankData> rankMapVU=rankMapVR.get(rankMapVK);
										if(rankMapVU!=null)
										{
											if(rankMapVV==null)
												return false;
											// Lists must have the same length.
											if(rankMapVV.size()!=rankMapVU.size())
												return false;
											
											SList<RankData> rankMapVVT=rankMapVV;
											SList<RankData> rankMapVVR=rankMapVU;
											// Comparison is by index, so [x,y] and [y,x] are
											// unequal unless x equals y in the same positions.
											int rankMapVVLen=rankMapVVT.size();
											for(int rankMapVVI=0;rankMapVVI<rankMapVVLen;++rankMapVVI)
											{
												RankData rankMapVVV=rankMapVVT.get(rankMapVVI);
												RankData rankMapVVU=rankMapVVR.get(rankMapVVI);
												if(rankMapVVU!=null)
												{
													if(rankMapVVV==null)
														return false;
													if(!rankMapVVV.dataEquals(rankMapVVU))
														return false;
												}
												else if(rankMapVVV!=null)
												{
													return false;
												}
											}
										}
										else if(rankMapVV!=null)
										{
											return false;
										}
									}
								}
							}
						}
						else if(rankMapV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(rankMap!=null)
		{
			return false;
		}
		
		// Reached only when all three fields passed every check.
		return true;
	}
	
	/// <summary>
	/// Produces an indented text dump. Each field appears as name:type, followed by (count) and a
	/// braced block of key:value lines, or by =null when the field is null. Nested maps and lists
	/// repeat that shape with deeper indentation from the writer.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcData");
		writer.sb.Append(':');
		// The type labels are fixed literals and are not derived from the field types.
		writer.sb.Append("Map<int,OlympicData>");
		
		if(funcData!=null)
		{
			writer.sb.Append('(');
			// For example, a funcData with two entries starts as funcData:Map<int,OlympicData>(2),
			// then a newline and an opening brace.
			writer.sb.Append(funcData.size());
			writer.sb.Append(')');
			writer.writeEnter();
			// The braces are written even when the map is empty, so an empty map prints as (0)
			// with an empty block.
			writer.writeLeftBrace();
			
			if(!funcData.isEmpty())
			{
				int funcDataFreeValue=funcData.getFreeValue();
				int[] funcDataKeys=funcData.getKeys();
				OlympicData[] funcDataValues=funcData.getValues();
				for(int funcDataI=funcDataKeys.Length-1;funcDataI>=0;--funcDataI)
				{
					int funcDataK=funcDataKeys[funcDataI];
					if(funcDataK!=funcDataFreeValue)
					{
						OlympicData funcDataV=funcDataValues[funcDataI];
						writer.writeTabs();
						writer.sb.Append(funcDataK);
						writer.sb.Append(':');
						
						if(funcDataV!=null)
						{
							funcDataV.writeDataString(writer);
						}
						else
						{
							// A null value prints its type name followed by =null instead of its
							// contents.
							writer.sb.Append("OlympicData=null");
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
		
		// Each field ends with its own newline before the next one starts.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntObjectMap<IntObjectMap<AchievementData>>>");
		
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!runningDatas.isEmpty())
			{
				int runningDatasFreeValue=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<IntObjectMap<AchievementData>>[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length-1;runningDatasI>=0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFreeValue)
					{
						IntObjectMap<IntObjectMap<AchievementData>> runningDatasV=runningDatasValues[runningDatasI];
						writer.writeTabs();
						writer.sb.Append(runningDatasK);
						writer.sb.Append(':');
						// Nested map values print the same label, count and brace layout as
						// top-level fields.
						writer.sb.Append("Map<int,IntObjectMap<AchievementData>>");
						
						if(runningDatasV!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(runningDatasV.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							if(!runningDatasV.isEmpty())
							{
								int runningDatasVFreeValue=runningDatasV.getFreeValue();
								int[] runningDatasVKeys=runningDatasV.getKeys();
								IntObjectMap<AchievementData>[] runningDatasVValues=runningDatasV.getValues();
								for(int runningDatasVI=runningDatasVKeys.Length-1;runningDatasVI>=0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];
									if(runningDatasVK!=runningDatasVFreeValue)
									{
										IntObjectMap<AchievementData> runningDatasVV=runningDatasVValues[runningDatasVI];
										writer.writeTabs();
										writer.sb.Append(runningDatasVK);
										writer.sb.Append(':');
										writer.sb.Append("Map<int,AchievementData>");
										
										if(runningDatasVV!=null)
										{
											writer.sb.Append('(');
											writer.sb.Append(runningDatasVV.size());
											writer.sb.Append(')');
											writer.writeEnter();
											writer.writeLeftBrace();
											
											if(!runningDatasVV.isEmpty())
											{
												int runningDatasVVFreeValue=runningDatasVV.getFreeValue();
												int[] runningDatasVVKeys=runningDatasVV.getKeys();
												AchievementData[] runningDatasVVValues=runningDatasVV.getValues();
												for(int runningDatasVVI=runningDatasVVKeys.Length-1;runningDatasVVI>=0;--runningDatasVVI)
												{
													int runningDatasVVK=runningDatasVVKeys[runningDatasVVI];
													if(runningDatasVVK!=runningDatasVVFreeValue)
													{
														AchievementData runningDatasVVV=runningDatasVVValues[runningDatasVVI];
														writer.writeTabs();
														writer.sb.Append(runningDatasVVK);
														writer.sb.Append(':');
														
														if(runningDatasVVV!=null)
														{
															// Leaf records write their own text through
															// writeDataString, sharing the same writer and
															// indentation.
															runningDatasVVV.writeDataString(writer);
														}
														else
														{
															writer.sb.Append("AchievementData=null");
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
		writer.writeTabs();
		writer.sb.Append("rankMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntObjectMap<SList<RankData>>>");
		
		if(rankMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rankMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!rankMap.isEmpty())
			{
				int rankMapFreeValue=rankMap.getFreeValue();
				int[] rankMapKeys=rankMap.getKeys();
				IntObjectMap<SList<RankData>>[] rankMapValues=rankMap.getValues();
				for(int rankMapI=rankMapKeys.Length-1;rankMapI>=0;--rankMapI)
				{
					int rankMapK=rankMapKeys[rankMapI];
					if(rankMapK!=rankMapFreeValue)
					{
						IntObjectMap<SList<RankData>> rankMapV=rankMapValues[rankMapI];
						writer.writeTabs();
						writer.sb.Append(rankMapK);
						writer.sb.Append(':');
						writer.sb.Append("Map<int,SList<RankData>>");
						
						if(rankMapV!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(rankMapV.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							if(!rankMapV.isEmpty())
							{
								int rankMapVFreeValue=rankMapV.getFreeValue();
								int[] rankMapVKeys=rankMapV.getKeys();
								SList<RankData>[] rankMapVValues=rankMapV.getValues();
								for(int rankMapVI=rankMapVKeys.Length-1;rankMapVI>=0;--rankMapVI)
								{
									int rankMapVK=rankMapVKeys[rankMapVI];
									if(rankMapVK!=rankMapVFreeValue)
									{
										SList<RankData> rankMapVV=rankMapVValues[rankMapVI];
										writer.writeTabs();
										writer.sb.Append(rankMapVK);
										writer.sb.Append(':');
										// List values are labelled List<RankData>, although the
										// field type is SList.
										writer.sb.Append("List<RankData>");
										
										if(rankMapVV!=null)
										{
											SList<RankData> rankMapVVT=rankMapVV;
											int rankMapVVLen=rankMapVVT.size();
											writer.sb.Append('(');
											writer.sb.Append(rankMapVVLen);
											writer.sb.Append(')');
											writer.writeEnter();
											writer.writeLeftBrace();
											
											// List entries are prefixed with their position index,
											// not a key. There is no isEmpty check, so an empty
											// list prints (0) and empty braces.
											for(int rankMapVVI=0;rankMapVVI<rankMapVVLen;++rankMapVVI)
											{
												RankData rankMapVVV=rankMapVVT.get(rankMapVVI);
												writer.writeTabs();
												writer.sb.Append(rankMapVVI);
												writer.sb.Append(':');
												
												if(rankMapVVV!=null)
												{
													rankMapVVV.writeDataString(writer);
												}
												else
												{
													// A null list element prints RankData=null at its
													// index.
													writer.sb.Append("RankData=null");
												}
												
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
		
		// Final newline after the rankMap block.
		writer.writeEnter();
	}
	
	/** 设置初始化初值 */
	public override void initDefault()
	{
		// Empty but non-null maps let the writers take their normal path and emit a count of 0 for
		// each field instead of reaching nullObjError.
		funcData=new IntObjectMap<OlympicData>();
		runningDatas=new IntObjectMap<IntObjectMap<IntObjectMap<AchievementData>>>();
		rankMap=new IntObjectMap<IntObjectMap<SList<RankData>>>();
	}
	
	/// <summary>
	/// Only clears the three references; the pool argument is not used here.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		funcData=null;
		runningDatas=null;
		rankMap=null;
	}
}
