/*
 * Holds three integer-keyed maps of data objects and implements the BaseData hooks for them: full
 * and simple binary serialization, shallow and deep copy, structural equality, a readable text
 * dump, default setup and release. funDataMap maps to AnniversaryFunOneData, taskRunningDatas maps
 * to AchievementData, and runningDatas nests a second map of AchievementSaveData under each key.
 * Every binary method handles the maps in one fixed order, funDataMap, runningDatas,
 * taskRunningDatas, which is not the declaration order, and readers and writers only match while
 * that order and each map's layout of count followed by key and value pairs stay the same. Every
 * method walks the maps' raw key and value arrays from the end, skipping slots whose key equals
 * getFreeValue(). Outer maps are cleared and refilled in place on read and deep copy, so an object
 * sharing them through toShadowCopy sees that change as well.
 */
using ShineEngine;

/** 周年庆功能数据 */
public class AnniversaryPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13194;
	
	/** 功能数据列表 */
	public IntObjectMap<AnniversaryFunOneData> funDataMap;
	
	/** 运营活动任务数据 */
	public IntObjectMap<AchievementData> taskRunningDatas;
	/** 运营活动进度数据 */
	public IntObjectMap<IntObjectMap<AchievementSaveData>> runningDatas;
	
	/// <summary>
	/// Keeps the instance's _dataID equal to the dataID constant declared above; the two values
	/// have to stay in step if either is changed.
	/// </summary>
	public AnniversaryPartData()
	{
		_dataID=13194;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		// Returns a literal rather than a name derived from the type, so it has to be edited by
		// hand if the class is renamed.
		return "AnniversaryPartData";
	}
	
	/** 从流中读取(全量读) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Marks where this object's block starts in the stream; endReadObj at the end of the
		// method takes this position, so every read in between belongs to this object.
		var _startPos=stream.startReadObj();
		
		// First block is the entry count of funDataMap, matching the first writeLen in
		// toWriteBytesFull.
		int _len=stream.readLen();
		
		// An existing map is cleared and grown to the count instead of being replaced, so a map
		// shared with another object through toShadowCopy is emptied and refilled for both
		// objects.
		if(funDataMap!=null)
		{
			((BaseHash)funDataMap).clear();
			((BaseHash)funDataMap).ensureCapacity(_len);
		}
		else
		{
			// With no map yet, a new one is allocated with the count as its initial capacity.
			funDataMap=new IntObjectMap<AnniversaryFunOneData>(_len);
		}
		IntObjectMap<AnniversaryFunOneData> funDataMapT=funDataMap;
		
		// The index only counts entries and is not used as a key; a count of 3 runs the loop for
		// 2, 1 and 0 and reads three key and value pairs in stream order.
		for(int _i=_len - 1;_i >= 0;--_i)
		{
			int funDataMapK=stream.readInt();
			
			AnniversaryFunOneData funDataMapV;
			// Reads one value in the full encoding; the branches below either keep it as it is or
			// convert it to the expected type.
			BaseData funDataMapVD=stream.readDataFullNotNull();
			if(funDataMapVD!=null)
			{
				// Usual case: the object read is an AnniversaryFunOneData or a subclass of it and
				// is stored without copying.
				if(funDataMapVD is AnniversaryFunOneData)
				{
					funDataMapV=(AnniversaryFunOneData)funDataMapVD;
				}
				else
				{
					// Otherwise a fresh AnniversaryFunOneData is filled from the object read,
					// which is accepted only when its type is a base type of
					// AnniversaryFunOneData; any other type is passed to throwTypeReadError.
					funDataMapV=new AnniversaryFunOneData();
					if(!(funDataMapVD.GetType().IsAssignableFrom(typeof(AnniversaryFunOneData))))
					{
						stream.throwTypeReadError(typeof(AnniversaryFunOneData),funDataMapVD.GetType());
					}
					// shadowCopy moves the state of the object read into the fresh instance, which
					// is what ends up in the map.
					funDataMapV.shadowCopy(funDataMapVD);
				}
			}
			else
			{
				// A null result from the read is stored under its key as a null value.
				funDataMapV=null;
			}
			
			funDataMapT.put(funDataMapK,funDataMapV);
		}
		
		// Second block is runningDatas, not taskRunningDatas: the stream order differs from field
		// declaration order and must stay aligned with toWriteBytesFull.
		_len=stream.readLen();
		
		if(runningDatas!=null)
		{
			((BaseHash)runningDatas).clear();
			((BaseHash)runningDatas).ensureCapacity(_len);
		}
		else
		{
			// As for funDataMap, the outer map is reused when present and allocated with the count
			// as capacity otherwise.
			runningDatas=new IntObjectMap<IntObjectMap<AchievementSaveData>>(_len);
		}
		IntObjectMap<IntObjectMap<AchievementSaveData>> runningDatasT=runningDatas;
		
		for(int _i=_len - 1;_i >= 0;--_i)
		{
			int runningDatasK=stream.readInt();
			
			// Each outer entry carries its own inner count, followed by that many inner key and
			// value pairs.
			int _len1=stream.readLen();
			
			// Inner maps are always newly allocated per outer key, unlike the three outer maps,
			// which are reused.
			IntObjectMap<AchievementSaveData> runningDatasV=new IntObjectMap<AchievementSaveData>(_len1);
			IntObjectMap<AchievementSaveData> runningDatasVT=runningDatasV;
			
			for(int _j=_len1 - 1;_j >= 0;--_j)
			{
				int runningDatasVK=stream.readInt();
				
				AchievementSaveData runningDatasVV;
				// Same keep-or-convert rule as for funDataMap, applied to AchievementSaveData.
				BaseData runningDatasVVD=stream.readDataFullNotNull();
				if(runningDatasVVD!=null)
				{
					if(runningDatasVVD is AchievementSaveData)
					{
						runningDatasVV=(AchievementSaveData)runningDatasVVD;
					}
					else
					{
						runningDatasVV=new AchievementSaveData();
						if(!(runningDatasVVD.GetType().IsAssignableFrom(typeof(AchievementSaveData))))
						{
							stream.throwTypeReadError(typeof(AchievementSaveData),runningDatasVVD.GetType());
						}
						runningDatasVV.shadowCopy(runningDatasVVD);
					}
				}
				else
				{
					runningDatasVV=null;
				}
				
				runningDatasVT.put(runningDatasVK,runningDatasVV);
			}
			// The inner map is attached to its outer key only after all of its entries have been
			// read.
			runningDatasT.put(runningDatasK,runningDatasV);
		}
		
		// Third and last block: the task map.
		_len=stream.readLen();
		
		if(taskRunningDatas!=null)
		{
			((BaseHash)taskRunningDatas).clear();
			((BaseHash)taskRunningDatas).ensureCapacity(_len);
		}
		else
		{
			taskRunningDatas=new IntObjectMap<AchievementData>(_len);
		}
		IntObjectMap<AchievementData> taskRunningDatasT=taskRunningDatas;
		
		for(int _i=_len - 1;_i >= 0;--_i)
		{
			int taskRunningDatasK=stream.readInt();
			
			AchievementData taskRunningDatasV;
			// Same keep-or-convert rule, applied to AchievementData.
			BaseData taskRunningDatasVD=stream.readDataFullNotNull();
			if(taskRunningDatasVD!=null)
			{
				if(taskRunningDatasVD is AchievementData)
				{
					taskRunningDatasV=(AchievementData)taskRunningDatasVD;
				}
				else
				{
					taskRunningDatasV=new AchievementData();
					if(!(taskRunningDatasVD.GetType().IsAssignableFrom(typeof(AchievementData))))
					{
						stream.throwTypeReadError(typeof(AchievementData),taskRunningDatasVD.GetType());
					}
					taskRunningDatasV.shadowCopy(taskRunningDatasVD);
				}
			}
			else
			{
				taskRunningDatasV=null;
			}
			
			taskRunningDatasT.put(taskRunningDatasK,taskRunningDatasV);
		}
		
		// Closes the block opened by startReadObj, using the position saved at the start.
		stream.endReadObj(_startPos);
	}
	
	/** 写入到流(全量写) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens this object's block; endWriteObj at the end needs the returned position.
		var _startPos=stream.startWriteObj();
		
		if(funDataMap!=null)
		{
			// The count written is size(), which the reader takes as the exact number of key and
			// value pairs that follow, so each counted entry has to produce one key and one value
			// in the stream.
			stream.writeLen(((BaseHash)funDataMap).size());
			
			if(!((BaseHash)funDataMap).isEmpty())
			{
				// Keys equal to getFreeValue() mark unused slots in the raw key array, and the
				// loop below skips them.
				int funDataMapV=funDataMap.getFreeValue();
				
				// getKeys and getValues give parallel arrays indexed by slot, so one index pairs a
				// key with its value; the arrays include unused slots, which is why their Length
				// rather than size() bounds the loop.
				int[] funDataMapKeys=funDataMap.getKeys();
				
				AnniversaryFunOneData[] funDataMapValues=funDataMap.getValues();
				
				AnniversaryFunOneData funDataMapV2;
				
				for(int funDataMapI=funDataMapKeys.Length - 1;funDataMapI >= 0;--funDataMapI)
				{
					if(funDataMapKeys[funDataMapI]!=funDataMapV)
					{
						stream.writeInt(funDataMapKeys[funDataMapI]);
						
						if((funDataMapV2=funDataMapValues[funDataMapI])!=null)
						{
							// Uses the full encoding, which toReadBytesFull reads back through
							// readDataFullNotNull.
							stream.writeDataFullNotNull(funDataMapV2);
						}
						else
						{
							// A null value is not written; the case is passed to nullObjError with
							// the variable name.
							nullObjError("funDataMapV");
						}
					}
				}
			}
		}
		else
		{
			// A null map writes nothing, not even a count, and is reported through nullObjError
			// instead.
			nullObjError("funDataMap");
		}
		
		if(runningDatas!=null)
		{
			// Outer count, then for each entry its key, its inner count and its inner key and
			// value pairs, mirroring the nested loops in toReadBytesFull.
			stream.writeLen(((BaseHash)runningDatas).size());
			
			if(!((BaseHash)runningDatas).isEmpty())
			{
				int runningDatasV=runningDatas.getFreeValue();
				
				IntObjectMap<AchievementSaveData>[] runningDatasValues=runningDatas.getValues();
				
				int[] runningDatasKeys=runningDatas.getKeys();
				
				IntObjectMap<AchievementSaveData> runningDatasV2;
				
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					if(runningDatasKeys[runningDatasI]!=runningDatasV)
					{
						stream.writeInt(runningDatasKeys[runningDatasI]);
						
						if((runningDatasV2=runningDatasValues[runningDatasI])!=null)
						{
							// Inner count goes before the inner entries, matching the inner
							// readLen in the reader.
							stream.writeLen(((BaseHash)runningDatasV2).size());
							
							if(!((BaseHash)runningDatasV2).isEmpty())
							{
								// Unused inner slots are found by the inner map's own free value.
								int runningDatasVV=runningDatasV2.getFreeValue();
								
								AchievementSaveData[] runningDatasVValues=runningDatasV2.getValues();
								
								int[] runningDatasVKeys=runningDatasV2.getKeys();
								
								AchievementSaveData runningDatasVV2;
								
								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									if(runningDatasVKeys[runningDatasVI]!=runningDatasVV)
									{
										stream.writeInt(runningDatasVKeys[runningDatasVI]);
										
										if((runningDatasVV2=runningDatasVValues[runningDatasVI])!=null)
										{
											// Inner values use the full encoding as well.
											stream.writeDataFullNotNull(runningDatasVV2);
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
		
		// Third block, in the same position the reader expects it.
		if(taskRunningDatas!=null)
		{
			stream.writeLen(((BaseHash)taskRunningDatas).size());
			
			if(!((BaseHash)taskRunningDatas).isEmpty())
			{
				int taskRunningDatasV=taskRunningDatas.getFreeValue();
				
				int[] taskRunningDatasKeys=taskRunningDatas.getKeys();
				
				AchievementData[] taskRunningDatasValues=taskRunningDatas.getValues();
				
				AchievementData taskRunningDatasV2;
				
				for(int taskRunningDatasI=taskRunningDatasKeys.Length - 1;taskRunningDatasI >= 0;--taskRunningDatasI)
				{
					if(taskRunningDatasKeys[taskRunningDatasI]!=taskRunningDatasV)
					{
						stream.writeInt(taskRunningDatasKeys[taskRunningDatasI]);
						
						if((taskRunningDatasV2=taskRunningDatasValues[taskRunningDatasI])!=null)
						{
							stream.writeDataFullNotNull(taskRunningDatasV2);
						}
						else
						{
							nullObjError("taskRunningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("taskRunningDatas");
		}
		
		// Closes the block opened by startWriteObj.
		stream.endWriteObj(_startPos);
	}
	
	/** 从流中读取(简版)  @param stream */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Simple read: same map order and layout as the full read, but with no start and end
		// object markers, and values come from readDataSimpleNotNull.
		int funDataMapLen=stream.readLen();
		
		if(funDataMap!=null)
		{
			((BaseHash)funDataMap).clear();
			((BaseHash)funDataMap).ensureCapacity(funDataMapLen);
		}
		else
		{
			// Same reuse-or-allocate rule for the outer map as in the full read.
			funDataMap=new IntObjectMap<AnniversaryFunOneData>(funDataMapLen);
		}
		IntObjectMap<AnniversaryFunOneData> funDataMapT=funDataMap;
		for(int funDataMapI=funDataMapLen - 1;funDataMapI >= 0;--funDataMapI)
		{
			int funDataMapK=stream.readInt();
			
			// The value is cast directly, with no conversion step; an object of another type makes
			// the cast throw InvalidCastException, while a null result is stored as null.
			AnniversaryFunOneData funDataMapV=(AnniversaryFunOneData)stream.readDataSimpleNotNull();
			
			funDataMapT.put(funDataMapK,funDataMapV);
		}
		
		// Second block is runningDatas, in the same order as toWriteBytesSimple.
		int runningDatasLen=stream.readLen();
		
		if(runningDatas!=null)
		{
			((BaseHash)runningDatas).clear();
			((BaseHash)runningDatas).ensureCapacity(runningDatasLen);
		}
		else
		{
			runningDatas=new IntObjectMap<IntObjectMap<AchievementSaveData>>(runningDatasLen);
		}
		IntObjectMap<IntObjectMap<AchievementSaveData>> runningDatasT=runningDatas;
		for(int runningDatasI=runningDatasLen - 1;runningDatasI >= 0;--runningDatasI)
		{
			int runningDatasK=stream.readInt();
			
			// Inner count for this outer key.
			int runningDatasVLen=stream.readLen();
			
			// A new inner map is allocated for each outer key.
			IntObjectMap<AchievementSaveData> runningDatasV=new IntObjectMap<AchievementSaveData>(runningDatasVLen);
			IntObjectMap<AchievementSaveData> runningDatasVT=runningDatasV;
			for(int runningDatasVI=runningDatasVLen - 1;runningDatasVI >= 0;--runningDatasVI)
			{
				int runningDatasVK=stream.readInt();
				
				// Same direct cast, here to AchievementSaveData.
				AchievementSaveData runningDatasVV=(AchievementSaveData)stream.readDataSimpleNotNull();
				
				runningDatasVT.put(runningDatasVK,runningDatasVV);
			}
			runningDatasT.put(runningDatasK,runningDatasV);
		}
		
		// Third block: the task map.
		int taskRunningDatasLen=stream.readLen();
		
		if(taskRunningDatas!=null)
		{
			((BaseHash)taskRunningDatas).clear();
			((BaseHash)taskRunningDatas).ensureCapacity(taskRunningDatasLen);
		}
		else
		{
			taskRunningDatas=new IntObjectMap<AchievementData>(taskRunningDatasLen);
		}
		IntObjectMap<AchievementData> taskRunningDatasT=taskRunningDatas;
		for(int taskRunningDatasI=taskRunningDatasLen - 1;taskRunningDatasI >= 0;--taskRunningDatasI)
		{
			int taskRunningDatasK=stream.readInt();
			
			// Same direct cast, here to AchievementData.
			AchievementData taskRunningDatasV=(AchievementData)stream.readDataSimpleNotNull();
			
			taskRunningDatasT.put(taskRunningDatasK,taskRunningDatasV);
		}
	}
	
	/** 写入到流(简版)  @param stream */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Simple write: same order and layout as toWriteBytesFull without the object markers,
		// writing values with writeDataSimpleNotNull so that toReadBytesSimple can read them back.
		if(funDataMap!=null)
		{
			stream.writeLen(((BaseHash)funDataMap).size());
			
			if(!((BaseHash)funDataMap).isEmpty())
			{
				// Slots whose key equals the free value are unused and skipped.
				int funDataMapV=funDataMap.getFreeValue();
				
				int[] funDataMapKeys=funDataMap.getKeys();
				
				AnniversaryFunOneData[] funDataMapValues=funDataMap.getValues();
				
				AnniversaryFunOneData funDataMapV2;
				for(int funDataMapI=funDataMapKeys.Length - 1;funDataMapI >= 0;--funDataMapI)
				{
					if(funDataMapKeys[funDataMapI]!=funDataMapV)
					{
						stream.writeInt(funDataMapKeys[funDataMapI]);
						
						if((funDataMapV2=funDataMapValues[funDataMapI])!=null)
						{
							// Simple encoding, read back by readDataSimpleNotNull.
							stream.writeDataSimpleNotNull(funDataMapV2);
						}
						else
						{
							// A null value is not written and is reported through nullObjError.
							nullObjError("funDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funDataMap");
		}
		
		if(runningDatas!=null)
		{
			// Outer count, then per entry its key, inner count and inner pairs, as in the full
			// write.
			stream.writeLen(((BaseHash)runningDatas).size());
			
			if(!((BaseHash)runningDatas).isEmpty())
			{
				int runningDatasV=runningDatas.getFreeValue();
				
				IntObjectMap<AchievementSaveData>[] runningDatasValues=runningDatas.getValues();
				
				int[] runningDatasKeys=runningDatas.getKeys();
				
				IntObjectMap<AchievementSaveData> runningDatasV2;
				
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					if(runningDatasKeys[runningDatasI]!=runningDatasV)
					{
						stream.writeInt(runningDatasKeys[runningDatasI]);
						
						if((runningDatasV2=runningDatasValues[runningDatasI])!=null)
						{
							// Inner count precedes the inner entries.
							stream.writeLen(((BaseHash)runningDatasV2).size());
							
							if(!((BaseHash)runningDatasV2).isEmpty())
							{
								int runningDatasVV=runningDatasV2.getFreeValue();
								
								AchievementSaveData[] runningDatasVValues=runningDatasV2.getValues();
								
								int[] runningDatasVKeys=runningDatasV2.getKeys();
								
								AchievementSaveData runningDatasVV2;
								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									if(runningDatasVKeys[runningDatasVI]!=runningDatasVV)
									{
										stream.writeInt(runningDatasVKeys[runningDatasVI]);
										
										if((runningDatasVV2=runningDatasVValues[runningDatasVI])!=null)
										{
											// Inner values use the simple encoding.
											stream.writeDataSimpleNotNull(runningDatasVV2);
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
		
		if(taskRunningDatas!=null)
		{
			// Third block, matching the order in toReadBytesSimple.
			stream.writeLen(((BaseHash)taskRunningDatas).size());
			
			if(!((BaseHash)taskRunningDatas).isEmpty())
			{
				int taskRunningDatasV=taskRunningDatas.getFreeValue();
				
				int[] taskRunningDatasKeys=taskRunningDatas.getKeys();
				
				AchievementData[] taskRunningDatasValues=taskRunningDatas.getValues();
				
				AchievementData taskRunningDatasV2;
				for(int taskRunningDatasI=taskRunningDatasKeys.Length - 1;taskRunningDatasI >= 0;--taskRunningDatasI)
				{
					if(taskRunningDatasKeys[taskRunningDatasI]!=taskRunningDatasV)
					{
						stream.writeInt(taskRunningDatasKeys[taskRunningDatasI]);
						
						if((taskRunningDatasV2=taskRunningDatasValues[taskRunningDatasI])!=null)
						{
							stream.writeDataSimpleNotNull(taskRunningDatasV2);
						}
						else
						{
							nullObjError("taskRunningDatasV");
						}
					}
				}
				
				return;
			}
		}
		else
		{
			nullObjError("taskRunningDatas");
		}
	}
	
	/// <summary>
	/// Shallow copy: the three map references are taken from the source, not duplicated.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored and this object keeps its maps.
		if(!(data is AnniversaryPartData))
			return;
		
		AnniversaryPartData mData=(AnniversaryPartData)data;
		
		// After this both objects hold the same map instances, so a later read or toCopy, which
		// clear maps in place, changes both.
		funDataMap=mData.funDataMap;
		runningDatas=mData.runningDatas;
		taskRunningDatas=mData.taskRunningDatas;
	}
	
	/// <summary>
	/// Deep copy: maps are rebuilt and each value is replaced by the result of its clone().
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// A source of another type leaves this object unchanged.
		if(!(data is AnniversaryPartData))
			return;
		
		AnniversaryPartData mData=(AnniversaryPartData)data;
		
		// A non-null source map is copied into this object's own map; a null one sets the field to
		// null further down.
		if(mData.funDataMap!=null)
		{
			// This object's existing map is cleared and sized to the source count rather than
			// replaced.
			if(funDataMap!=null)
			{
				((BaseHash)funDataMap).clear();
				((BaseHash)funDataMap).ensureCapacity(((BaseHash)mData.funDataMap).size());
			}
			else
			{
				funDataMap=new IntObjectMap<AnniversaryFunOneData>(((BaseHash)mData.funDataMap).size());
			}
			IntObjectMap<AnniversaryFunOneData> funDataMapT=funDataMap;
			
			if(!((BaseHash)mData.funDataMap).isEmpty())
			{
				// Unused slots in the source are found by its free value and skipped.
				int funDataMapV=mData.funDataMap.getFreeValue();
				
				int[] funDataMapKeys=mData.funDataMap.getKeys();
				
				AnniversaryFunOneData[] funDataMapValues=mData.funDataMap.getValues();
				
				for(int funDataMapI=funDataMapKeys.Length - 1;funDataMapI >= 0;--funDataMapI)
				{
					if(funDataMapKeys[funDataMapI]!=funDataMapV)
					{
						AnniversaryFunOneData funDataMapU;
						if(funDataMapValues[funDataMapI]!=null)
						{
							// Each non-null value is cloned and cast back to AnniversaryFunOneData
							// before being stored.
							funDataMapU=(AnniversaryFunOneData)funDataMapValues[funDataMapI].clone();
						}
						else
						{
							funDataMapU=null;
							// A null source value is stored as null in the copy and reported
							// through nullObjError.
							nullObjError("funDataMapU");
						}
						funDataMapT.put(funDataMapKeys[funDataMapI],funDataMapU);
					}
				}
			}
		}
		else
		{
			// A null source map makes this field null too, and the case is reported.
			funDataMap=null;
			nullObjError("funDataMap");
		}
		
		if(mData.runningDatas!=null)
		{
			if(runningDatas!=null)
			{
				((BaseHash)runningDatas).clear();
				((BaseHash)runningDatas).ensureCapacity(((BaseHash)mData.runningDatas).size());
			}
			else
			{
				// Outer map is reused or allocated as for funDataMap.
				runningDatas=new IntObjectMap<IntObjectMap<AchievementSaveData>>(((BaseHash)mData.runningDatas).size());
			}
			IntObjectMap<IntObjectMap<AchievementSaveData>> runningDatasT=runningDatas;
			
			if(!((BaseHash)mData.runningDatas).isEmpty())
			{
				int runningDatasV=mData.runningDatas.getFreeValue();
				
				int[] runningDatasKeys=mData.runningDatas.getKeys();
				
				IntObjectMap<AchievementSaveData>[] runningDatasValues=mData.runningDatas.getValues();
				
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					if(runningDatasKeys[runningDatasI]!=runningDatasV)
					{
						IntObjectMap<AchievementSaveData> runningDatasVV2;
						
						if((runningDatasVV2=runningDatasValues[runningDatasI])!=null)
						{
							// Inner maps are always new, sized to the source inner map's count, so
							// no inner map is shared with the source.
							IntObjectMap<AchievementSaveData> runningDatasVV3=new IntObjectMap<AchievementSaveData>(((BaseHash)runningDatasVV2).size());
							IntObjectMap<AchievementSaveData> runningDatasVV4=runningDatasVV3;
							
							if(!((BaseHash)runningDatasVV2).isEmpty())
							{
								int runningDatasVV=runningDatasVV2.getFreeValue();
								
								int[] runningDatasVKeys=runningDatasVV2.getKeys();
								
								AchievementSaveData[] runningDatasVValues=runningDatasVV2.getValues();
								
								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									if(runningDatasVKeys[runningDatasVI]!=runningDatasVV)
									{
										AchievementSaveData runningDatasUU;
										if(runningDatasVValues[runningDatasVI]!=null)
										{
											// Inner values are cloned one by one.
											runningDatasUU=(AchievementSaveData)runningDatasVValues[runningDatasVI].clone();
										}
										else
										{
											runningDatasUU=null;
											// A null inner value is copied as null and reported.
											nullObjError("runningDatasUU");
										}
										runningDatasVV4.put(runningDatasVKeys[runningDatasVI],runningDatasUU);
									}
								}
							}
							
							runningDatasT.put(runningDatasKeys[runningDatasI],runningDatasVV3);
						}
						else
						{
							// A null inner map is copied as a null entry and reported.
							runningDatasT.put(runningDatasKeys[runningDatasI],null);
							nullObjError("runningDatasU");
						}
					}
				}
			}
		}
		else
		{
			// A null source map makes this field null as well.
			runningDatas=null;
			nullObjError("runningDatas");
		}
		
		if(mData.taskRunningDatas!=null)
		{
			if(taskRunningDatas!=null)
			{
				((BaseHash)taskRunningDatas).clear();
				((BaseHash)taskRunningDatas).ensureCapacity(((BaseHash)mData.taskRunningDatas).size());
			}
			else
			{
				// Task map follows the same reuse-or-allocate and clone rules.
				taskRunningDatas=new IntObjectMap<AchievementData>(((BaseHash)mData.taskRunningDatas).size());
			}
			IntObjectMap<AchievementData> taskRunningDatasT=taskRunningDatas;
			
			if(!((BaseHash)mData.taskRunningDatas).isEmpty())
			{
				int taskRunningDatasV=mData.taskRunningDatas.getFreeValue();
				
				int[] taskRunningDatasKeys=mData.taskRunningDatas.getKeys();
				
				AchievementData[] taskRunningDatasValues=mData.taskRunningDatas.getValues();
				
				for(int taskRunningDatasI=taskRunningDatasKeys.Length - 1;taskRunningDatasI >= 0;--taskRunningDatasI)
				{
					if(taskRunningDatasKeys[taskRunningDatasI]!=taskRunningDatasV)
					{
						AchievementData taskRunningDatasU;
						if(taskRunningDatasValues[taskRunningDatasI]!=null)
						{
							// Each task value is cloned and cast back to AchievementData.
							taskRunningDatasU=(AchievementData)taskRunningDatasValues[taskRunningDatasI].clone();
						}
						else
						{
							taskRunningDatasU=null;
							// A null task value is copied as null and reported.
							nullObjError("taskRunningDatasU");
						}
						taskRunningDatasT.put(taskRunningDatasKeys[taskRunningDatasI],taskRunningDatasU);
					}
				}
			}
		}
		else
		{
			// A null source task map makes this field null.
			taskRunningDatas=null;
			nullObjError("taskRunningDatas");
		}
	}
	
	/// <summary>
	/// Compares the three maps by null-ness, size and, for each key of this object's maps, the
	/// value found in the other object through dataEquals; the first difference returns false.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so an argument of another class throws InvalidCastException
		// here.
		AnniversaryPartData mData=(AnniversaryPartData)data;
		
		if(mData.funDataMap!=null)
		{
			// Null on one side only means not equal.
			if(funDataMap==null)
				return false;
			
			// A size mismatch ends the comparison early: sizes 2 and 3 return false before any
			// entry is visited.
			if(((BaseHash)funDataMap).size()!=((BaseHash)mData.funDataMap).size())
				return false;
			
			IntObjectMap<AnniversaryFunOneData> funDataMapT2=mData.funDataMap;
			
			if(!((BaseHash)funDataMap).isEmpty())
			{
				int funDataMapV=funDataMap.getFreeValue();
				
				int[] funDataMapKeys=funDataMap.getKeys();
				
				AnniversaryFunOneData[] funDataMapValues=funDataMap.getValues();
				
				for(int funDataMapI=funDataMapKeys.Length - 1;funDataMapI >= 0;--funDataMapI)
				{
					if(funDataMapKeys[funDataMapI]!=funDataMapV)
					{
						// Looks up this map's key in the other map; when get gives null, this
						// object's value must be null too, otherwise both must be non-null and
						// dataEquals must hold.
						AnniversaryFunOneData funDataMapVV3=funDataMapT2.get(funDataMapKeys[funDataMapI]);
						
						if(funDataMapVV3!=null)
						{
							if(funDataMapValues[funDataMapI]==null)
								return false;
							
							if(!funDataMapValues[funDataMapI].dataEquals(funDataMapVV3))
								return false;
						}
						else
						{
							if(funDataMapValues[funDataMapI]!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// Both maps null counts as equal for this field.
			if(funDataMap!=null)
				return false;
		}
		
		if(mData.runningDatas!=null)
		{
			if(runningDatas==null)
				return false;
			
			if(((BaseHash)runningDatas).size()!=((BaseHash)mData.runningDatas).size())
				return false;
			
			IntObjectMap<IntObjectMap<AchievementSaveData>> runningDatasT2=mData.runningDatas;
			
			if(!((BaseHash)runningDatas).isEmpty())
			{
				int runningDatasV=runningDatas.getFreeValue();
				
				int[] runningDatasKeys=runningDatas.getKeys();
				
				IntObjectMap<AchievementSaveData>[] runningDatasValues=runningDatas.getValues();
				
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					if(runningDatasKeys[runningDatasI]!=runningDatasV)
					{
						// Outer entries of runningDatas use the same rule, with inner maps
						// compared by null-ness, size and then per inner key.
						IntObjectMap<AchievementSaveData> runningDatasV2=runningDatasValues[runningDatasI];
						
						IntObjectMap<AchievementSaveData> runningDatasVV3=runningDatasT2.get(runningDatasKeys[runningDatasI]);
						
						if(runningDatasVV3!=null)
						{
							if(runningDatasV2==null)
								return false;
							
							// Inner sizes must match before inner values are visited.
							if(((BaseHash)runningDatasV2).size()!=((BaseHash)runningDatasVV3).size())
								return false;
							
							IntObjectMap<AchievementSaveData> runningDatasVV4=runningDatasVV3;
							
							if(!((BaseHash)runningDatasV2).isEmpty())
							{
								int runningDatasVV=runningDatasV2.getFreeValue();
								
								int[] runningDatasVKeys=runningDatasV2.getKeys();
								
								AchievementSaveData[] runningDatasVValues=runningDatasV2.getValues();
								
								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									if(runningDatasVKeys[runningDatasVI]!=runningDatasVV)
									{
										// Inner lookup by key in the other object's inner map,
										// then the same null and dataEquals checks.
										AchievementSaveData runningDatasVV5=runningDatasVV4.get(runningDatasVKeys[runningDatasVI]);
										
										if(runningDatasVV5!=null)
										{
											if(runningDatasVValues[runningDatasVI]==null)
												return false;
											
											if(!runningDatasVValues[runningDatasVI].dataEquals(runningDatasVV5))
												return false;
										}
										else
										{
											if(runningDatasVValues[runningDatasVI]!=null)
												return false;
										}
									}
								}
							}
						}
						else
						{
							// When the other side gives null for this key, this inner map must be
							// null as well.
							if(runningDatasV2!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(runningDatas!=null)
				return false;
		}
		
		if(mData.taskRunningDatas!=null)
		{
			if(taskRunningDatas==null)
				return false;
			
			if(((BaseHash)taskRunningDatas).size()!=((BaseHash)mData.taskRunningDatas).size())
				return false;
			
			IntObjectMap<AchievementData> taskRunningDatasT2=mData.taskRunningDatas;
			
			if(!((BaseHash)taskRunningDatas).isEmpty())
			{
				int taskRunningDatasV=taskRunningDatas.getFreeValue();
				
				int[] taskRunningDatasKeys=taskRunningDatas.getKeys();
				
				AchievementData[] taskRunningDatasValues=taskRunningDatas.getValues();
				
				for(int taskRunningDatasI=taskRunningDatasKeys.Length - 1;taskRunningDatasI >= 0;--taskRunningDatasI)
				{
					if(taskRunningDatasKeys[taskRunningDatasI]!=taskRunningDatasV)
					{
						// Task values are compared the same way as funDataMap values.
						AchievementData taskRunningDatasVV3=taskRunningDatasT2.get(taskRunningDatasKeys[taskRunningDatasI]);
						
						if(taskRunningDatasVV3!=null)
						{
							if(taskRunningDatasValues[taskRunningDatasI]==null)
								return false;
							
							if(!taskRunningDatasValues[taskRunningDatasI].dataEquals(taskRunningDatasVV3))
								return false;
						}
						else
						{
							if(taskRunningDatasValues[taskRunningDatasI]!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(taskRunningDatas!=null)
				return false;
		}
		
		// Reached only when all three maps passed every check.
		return true;
	}
	
	/** 写入字符串形式 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each map is printed as name:type, then either (count) and a braced block of key:value
		// lines, or =null; a funDataMap with two entries starts as
		// funDataMap:Map<int,AnniversaryFunOneData>(2).
		writer.writeTabs();
		writer.sb.Append("funDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AnniversaryFunOneData>");
		if(funDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(((BaseHash)funDataMap).size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!((BaseHash)funDataMap).isEmpty())
			{
				int funDataMapV=funDataMap.getFreeValue();
				
				int[] funDataMapKeys=funDataMap.getKeys();
				
				AnniversaryFunOneData[] funDataMapValues=funDataMap.getValues();
				
				AnniversaryFunOneData funDataMapV2;
				
				for(int funDataMapI=funDataMapKeys.Length - 1;funDataMapI >= 0;--funDataMapI)
				{
					if(funDataMapKeys[funDataMapI]!=funDataMapV)
					{
						writer.writeTabs();
						writer.sb.Append(funDataMapKeys[funDataMapI]);
						writer.sb.Append(':');
						if((funDataMapV2=funDataMapValues[funDataMapI])!=null)
						{
							funDataMapV2.writeDataString(writer);
						}
						else
						{
							// A null value is printed as its type name followed by =null rather
							// than skipped.
							writer.sb.Append("AnniversaryFunOneData=null");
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
		// Ends the funDataMap section before the runningDatas header.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntObjectMap<AchievementSaveData>>");
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(((BaseHash)runningDatas).size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!((BaseHash)runningDatas).isEmpty())
			{
				int runningDatasV=runningDatas.getFreeValue();
				
				int[] runningDatasKeys=runningDatas.getKeys();
				
				IntObjectMap<AchievementSaveData>[] runningDatasValues=runningDatas.getValues();
				
				IntObjectMap<AchievementSaveData> runningDatasV2;
				
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					if(runningDatasKeys[runningDatasI]!=runningDatasV)
					{
						writer.writeTabs();
						writer.sb.Append(runningDatasKeys[runningDatasI]);
						writer.sb.Append(':');
						// Each inner map gets its own type label, count and nested braces under
						// its outer key.
						writer.sb.Append("Map<int,AchievementSaveData>");
						if((runningDatasV2=runningDatasValues[runningDatasI])!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(((BaseHash)runningDatasV2).size());
							writer.sb.Append(')');
							writer.writeEnter();
							
							writer.writeLeftBrace();
							if(!((BaseHash)runningDatasV2).isEmpty())
							{
								int runningDatasVV=runningDatasV2.getFreeValue();
								
								int[] runningDatasVKeys=runningDatasV2.getKeys();
								
								AchievementSaveData[] runningDatasVValues=runningDatasV2.getValues();
								
								AchievementSaveData runningDatasVV2;
								
								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									if(runningDatasVKeys[runningDatasVI]!=runningDatasVV)
									{
										writer.writeTabs();
										writer.sb.Append(runningDatasVKeys[runningDatasVI]);
										writer.sb.Append(':');
										if((runningDatasVV2=runningDatasVValues[runningDatasVI])!=null)
										{
											runningDatasVV2.writeDataString(writer);
										}
										else
										{
											// A null inner value is printed as
											// AchievementSaveData=null.
											writer.sb.Append("AchievementSaveData=null");
										}
										writer.writeEnter();
									}
								}
							}
							writer.writeRightBrace();
						}
						else
						{
							// A null inner map prints =null after its type label.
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
		// The task map is printed last, in the same order as the binary methods use.
		writer.sb.Append("taskRunningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(taskRunningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(((BaseHash)taskRunningDatas).size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!((BaseHash)taskRunningDatas).isEmpty())
			{
				int taskRunningDatasV=taskRunningDatas.getFreeValue();
				
				int[] taskRunningDatasKeys=taskRunningDatas.getKeys();
				
				AchievementData[] taskRunningDatasValues=taskRunningDatas.getValues();
				
				AchievementData taskRunningDatasV2;
				
				for(int taskRunningDatasI=taskRunningDatasKeys.Length - 1;taskRunningDatasI >= 0;--taskRunningDatasI)
				{
					if(taskRunningDatasKeys[taskRunningDatasI]!=taskRunningDatasV)
					{
						writer.writeTabs();
						writer.sb.Append(taskRunningDatasKeys[taskRunningDatasI]);
						writer.sb.Append(':');
						if((taskRunningDatasV2=taskRunningDatasValues[taskRunningDatasI])!=null)
						{
							taskRunningDatasV2.writeDataString(writer);
						}
						else
						{
							// A null task value is printed as AchievementData=null.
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
	
	/** 初始化默认值 */
	public override void initDefault()
	{
		// Empty maps, so a freshly initialized object writes three zero counts instead of reaching
		// nullObjError.
		funDataMap=new IntObjectMap<AnniversaryFunOneData>();
		runningDatas=new IntObjectMap<IntObjectMap<AchievementSaveData>>();
		taskRunningDatas=new IntObjectMap<AchievementData>();
	}
	
	/** 预备回收 */
	protected override void toRelease(DataPool pool)
	{
		// Drops all three map references; initDefault or a read, which creates missing maps, has
		// to run before the object is written again, since the write methods report null maps
		// through nullObjError.
		funDataMap=null;
		runningDatas=null;
		taskRunningDatas=null;
	}
}
