/*
 * Holds two int-keyed maps: funcDataMap of AdventureFunOneData, and runningDatas, a two-level map
 * whose inner maps hold AchievementData. The class fills in the BaseData hooks so these maps can
 * be serialized, copied, compared, printed and reset. The full and simple read/write pairs use one
 * layout: funcDataMap's length and key/element pairs first, then runningDatas' length and, for
 * each outer key, an inner length and its pairs. A reader must consume the fields in exactly the
 * order its writer produced them. Reads and copies reuse the existing top-level map instances when
 * present, while inner maps are always rebuilt.
 */
using ShineEngine;

public class AdventurePartData:BaseData
{
	///<summary>数据标记</summary>
	public const int dataID=13179;

	/// <summary>
	/// Outer int key maps to an inner map of int key to AchievementData; although declared first,
	/// it is serialized, copied and compared after funcDataMap.
	/// </summary>
	public IntObjectMap<IntObjectMap<AchievementData>> runningDatas;

	/** 功能childData数据 */
	public IntObjectMap<AdventureFunOneData> funcDataMap;

	/// <summary>
	/// Only stamps _dataID; both maps stay null until initDefault, a read or a copy assigns them.
	/// </summary>
	public AdventurePartData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName(){ return "AdventurePartData";}

	/// <summary>
	/// Reads the full format inside an object frame: startReadObj returns a size position that
	/// endReadObj consumes at the end, so the two calls must stay paired around both map sections.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _sizePos=stream.startReadObj();

		int funcDataMapLen=stream.readLen();

		// An existing map is cleared and reused rather than replaced. If toShadowCopy made another
		// object share this instance, that object sees the clear and the new entries too.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<AdventureFunOneData>(funcDataMapLen);
		}

		IntObjectMap<AdventureFunOneData> funcDataMapT=funcDataMap;
		
		// The index only counts iterations. Each pass reads one key, then one element, so a length
		// of 2 consumes key, element, key, element in stream order.
		for(int funcDataMapI=funcDataMapLen - 1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			AdventureFunOneData funcDataMapV;
			
			funcDataMapK=stream.readInt();
			
			BaseData funcDataMapV_eleObj=stream.readDataFullNotNull();
			
			if(funcDataMapV_eleObj!=null)
			{
				// An exact AdventureFunOneData is used as is; any other type is accepted only if
				// it is a base type of AdventureFunOneData, and its fields are then shadow-copied
				// into a fresh AdventureFunOneData.
				if(funcDataMapV_eleObj is AdventureFunOneData)
				{
					funcDataMapV=(AdventureFunOneData)funcDataMapV_eleObj;
				}
				else
				{
					funcDataMapV=new AdventureFunOneData();
					
					// IsAssignableFrom asks whether the read object's type can hold an
					// AdventureFunOneData, i.e. whether it is that type or an ancestor of it;
					// anything else is reported through throwTypeReadError.
					if(!funcDataMapV_eleObj.GetType().IsAssignableFrom(typeof(AdventureFunOneData)))
					{
						stream.throwTypeReadError(typeof(AdventureFunOneData),funcDataMapV_eleObj.GetType());
					}
					
					funcDataMapV.shadowCopy(funcDataMapV_eleObj);
				}
			}
			else
			{
				funcDataMapV=null;
			}
			
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		// Second section; its length prefix follows the last funcDataMap element directly, with no
		// separator.
		int runningDatasLen=stream.readLen();

		if(runningDatas!=null)
		{
			runningDatas.clear();
			runningDatas.ensureCapacity(runningDatasLen);
		}
		else
		{
			runningDatas=new IntObjectMap<IntObjectMap<AchievementData>>(runningDatasLen);
		}

		IntObjectMap<IntObjectMap<AchievementData>> runningDatasT=runningDatas;
		
		for(int runningDatasI=runningDatasLen - 1;runningDatasI >= 0;--runningDatasI)
		{
			int runningDatasK;
			IntObjectMap<AchievementData> runningDatasV;
			
			runningDatasK=stream.readInt();

			// Each inner map carries its own length prefix and is built new here, sized to that
			// length, so inner maps held before the read are never reused.
			int runningDatasVSize=stream.readLen();
			runningDatasV=new IntObjectMap<AchievementData>(runningDatasVSize);
			IntObjectMap<AchievementData> runningDatasVT=runningDatasV;

			for(int runningDatasVI=runningDatasVSize - 1;runningDatasVI >= 0;--runningDatasVI)
			{
				int runningDatasVK;
				AchievementData runningDatasVV;
				
				runningDatasVK=stream.readInt();
				
				BaseData runningDatasVV_eleObj=stream.readDataFullNotNull();
				
				if(runningDatasVV_eleObj!=null)
				{
					// Same type handling as for funcDataMap elements, applied to AchievementData
					// at the inner level.
					if(runningDatasVV_eleObj is AchievementData)
					{
						runningDatasVV=(AchievementData)runningDatasVV_eleObj;
					}
					else
					{
						runningDatasVV=new AchievementData();
						
						if(!runningDatasVV_eleObj.GetType().IsAssignableFrom(typeof(AchievementData)))
						{
							stream.throwTypeReadError(typeof(AchievementData),runningDatasVV_eleObj.GetType());
						}
						
						runningDatasVV.shadowCopy(runningDatasVV_eleObj);
					}
				}
				else
				{
					runningDatasVV=null;
				}
				
				runningDatasVT.put(runningDatasVK,runningDatasVV);
			}
			runningDatasT.put(runningDatasK,runningDatasV);
		}
		
		// Closes the frame opened at the start; it must come after both sections are read.
		stream.endReadObj(_sizePos);
	}

	/// <summary>
	/// Writes the format toReadBytesFull expects: object frame, funcDataMap length and pairs, then
	/// runningDatas with nested lengths. A null map or element goes to nullObjError instead of
	/// being written.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		//开始
		int _sizePos=stream.startWriteObj();

		if(funcDataMap!=null)
		{
			// size() counts live entries only, so the length written equals the number of pairs
			// the loop below emits.
			int funcDataMapLen=funcDataMap.size();

			stream.writeLen(funcDataMapLen);

			if(!funcDataMap.isEmpty())
			{
				// getKeys and getValues return the parallel backing arrays, empty slots included;
				// a slot whose key equals getFreeValue() is empty and is skipped. Example: keys
				// [free,7,free,3] with size 2 write length 2, then 3 and 7, walking indices from
				// high to low.
				int funcDataMap_freeVal=funcDataMap.getFreeValue();

				int[] funcDataMapKeys=funcDataMap.getKeys();
				AdventureFunOneData[] funcDataMapValues=funcDataMap.getValues();

				for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapK=funcDataMapKeys[funcDataMapI];

					if(funcDataMapK!=funcDataMap_freeVal)
					{
						AdventureFunOneData funcDataMapV=funcDataMapValues[funcDataMapI];

						// The key is written before the null check on its element, so it is
						// already in the stream when nullObjError is reached.
						stream.writeInt(funcDataMapK);

						if(funcDataMapV!=null)
						{
							stream.writeDataFullNotNull(funcDataMapV);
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
			// When the map itself is null, not even a length is written for it.
			nullObjError("funcDataMap");
		}

		if(runningDatas!=null)
		{
			int runningDatasLen=runningDatas.size();

			stream.writeLen(runningDatasLen);

			if(!runningDatas.isEmpty())
			{
				int runningDatas_freeVal=runningDatas.getFreeValue();

				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<AchievementData>[] runningDatasValues=runningDatas.getValues();

				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];

					if(runningDatasK!=runningDatas_freeVal)
					{
						IntObjectMap<AchievementData> runningDatasV=runningDatasValues[runningDatasI];

						stream.writeInt(runningDatasK);

						if(runningDatasV!=null)
						{
							// The inner length comes right after the outer key, matching the
							// readLen that toReadBytesFull performs after reading that key.
							int runningDatasVSize=runningDatasV.size();
							stream.writeLen(runningDatasVSize);

							if(!runningDatasV.isEmpty())
							{
								// Inner maps have their own free-slot marker, taken from the inner
								// map rather than the outer one.
								int runningDatasV_freeVal=runningDatasV.getFreeValue();

								int[] runningDatasVKeys=runningDatasV.getKeys();
								AchievementData[] runningDatasVValues=runningDatasV.getValues();

								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];

									if(runningDatasVK!=runningDatasV_freeVal)
									{
										AchievementData runningDatasVV=runningDatasVValues[runningDatasVI];

										stream.writeInt(runningDatasVK);

										if(runningDatasVV!=null)
										{
											stream.writeDataFullNotNull(runningDatasVV);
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

		//结束
		stream.endWriteObj(_sizePos);
	}

	/// <summary>
	/// Same layout as the full read but with no object frame. Elements come from
	/// readDataSimpleNotNull and are cast directly, so a wrong element type fails with an
	/// InvalidCastException instead of the base-type check used by the full read.
	/// </summary>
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
			funcDataMap=new IntObjectMap<AdventureFunOneData>(funcDataMapLen);
		}

		IntObjectMap<AdventureFunOneData> funcDataMapT=funcDataMap;

		for(int funcDataMapI=funcDataMapLen - 1;funcDataMapI >= 0;--funcDataMapI)
		{
			int funcDataMapK;
			AdventureFunOneData funcDataMapV;

			funcDataMapK=stream.readInt();

			funcDataMapV=(AdventureFunOneData)stream.readDataSimpleNotNull();

			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}

		// Starts right after the last funcDataMap element, so the writer must have produced
		// funcDataMap first.
		int runningDatasLen=stream.readLen();

		if(runningDatas!=null)
		{
			runningDatas.clear();
			runningDatas.ensureCapacity(runningDatasLen);
		}
		else
		{
			runningDatas=new IntObjectMap<IntObjectMap<AchievementData>>(runningDatasLen);
		}

		IntObjectMap<IntObjectMap<AchievementData>> runningDatasT=runningDatas;

		for(int runningDatasI=runningDatasLen - 1;runningDatasI >= 0;--runningDatasI)
		{
			int runningDatasK;
			IntObjectMap<AchievementData> runningDatasV;

			runningDatasK=stream.readInt();

			int runningDatasVSize=stream.readLen();
			// As in the full read, inner maps are always newly built from their length prefix.
			runningDatasV=new IntObjectMap<AchievementData>(runningDatasVSize);
			IntObjectMap<AchievementData> runningDatasVT=runningDatasV;

			for(int runningDatasVI=runningDatasVSize - 1;runningDatasVI >= 0;--runningDatasVI)
			{
				int runningDatasVK;
				AchievementData runningDatasVV;

				runningDatasVK=stream.readInt();

				runningDatasVV=(AchievementData)stream.readDataSimpleNotNull();

				runningDatasVT.put(runningDatasVK,runningDatasVV);
			}
			runningDatasT.put(runningDatasK,runningDatasV);
		}
	}

	/// <summary>
	/// Mirrors toWriteBytesFull without the startWriteObj/endWriteObj frame and with
	/// writeDataSimpleNotNull for elements; it must stay in step with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			int funcDataMapLen=funcDataMap.size();

			stream.writeLen(funcDataMapLen);

			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_freeVal=funcDataMap.getFreeValue();

				int[] funcDataMapKeys=funcDataMap.getKeys();
				AdventureFunOneData[] funcDataMapValues=funcDataMap.getValues();

				for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapK=funcDataMapKeys[funcDataMapI];

					// Skips empty hash slots exactly as the full writer does.
					if(funcDataMapK!=funcDataMap_freeVal)
					{
						AdventureFunOneData funcDataMapV=funcDataMapValues[funcDataMapI];

						stream.writeInt(funcDataMapK);

						if(funcDataMapV!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMapV);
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

		if(runningDatas!=null)
		{
			int runningDatasLen=runningDatas.size();

			stream.writeLen(runningDatasLen);

			if(!runningDatas.isEmpty())
			{
				int runningDatas_freeVal=runningDatas.getFreeValue();

				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<AchievementData>[] runningDatasValues=runningDatas.getValues();

				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];

					if(runningDatasK!=runningDatas_freeVal)
					{
						IntObjectMap<AchievementData> runningDatasV=runningDatasValues[runningDatasI];

						stream.writeInt(runningDatasK);

						if(runningDatasV!=null)
						{
							// Inner length first, then the inner pairs, matching the nested loop
							// in toReadBytesSimple.
							int runningDatasVSize=runningDatasV.size();
							stream.writeLen(runningDatasVSize);

							if(!runningDatasV.isEmpty())
							{
								int runningDatasV_freeVal=runningDatasV.getFreeValue();

								int[] runningDatasVKeys=runningDatasV.getKeys();
								AchievementData[] runningDatasVValues=runningDatasV.getValues();

								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];

									if(runningDatasVK!=runningDatasV_freeVal)
									{
										AchievementData runningDatasVV=runningDatasVValues[runningDatasVI];

										stream.writeInt(runningDatasVK);

										if(runningDatasVV!=null)
										{
											stream.writeDataSimpleNotNull(runningDatasVV);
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
	}

	/// <summary>
	/// Assigns references only, so after this call both objects share the same map instances and
	/// elements. A later read or toCopy on either one clears the shared map.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AdventurePartData))
			return;

		AdventurePartData mData=(AdventurePartData)data;

		funcDataMap=mData.funcDataMap;

		runningDatas=mData.runningDatas;
	}

	/// <summary>
	/// Deep copy: top-level maps are cleared and reused or newly created, inner maps are always
	/// new, and every element is cloned. A null source map sets this field to null and is reported
	/// to nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AdventurePartData))
			return;

		AdventurePartData mData=(AdventurePartData)data;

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
				funcDataMap=new IntObjectMap<AdventureFunOneData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<AdventureFunOneData> funcDataMapT=funcDataMap;
			
			// For an empty source map, the cleared or new map is left empty.
			if(!mData.funcDataMap.isEmpty())
			{
				int funcDataMap_freeVal=mData.funcDataMap.getFreeValue();
				
				int[] funcDataMapKeys=mData.funcDataMap.getKeys();
				AdventureFunOneData[] funcDataMapValues=mData.funcDataMap.getValues();
				
				for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapK=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapK!=funcDataMap_freeVal)
					{
						AdventureFunOneData funcDataMapV=funcDataMapValues[funcDataMapI];
						
						int funcDataMapU_key;
						AdventureFunOneData funcDataMapU_val;
						
						funcDataMapU_key=funcDataMapK;
						
						if(funcDataMapV!=null)
						{
							// clone returns a BaseData, so the result is cast back to the element
							// type.
							funcDataMapU_val=(AdventureFunOneData)funcDataMapV.clone();
						}
						else
						{
							// A null source element is still put under its key as null after being
							// reported.
							funcDataMapU_val=null;
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMapU_key,funcDataMapU_val);
					}
				}
			}
		}
		else
		{
			funcDataMap=null;
			nullObjError("funcDataMap");
		}

		//runningDatas
		if(mData.runningDatas!=null)
		{
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(mData.runningDatas.size());
			}
			else
			{
				runningDatas=new IntObjectMap<IntObjectMap<AchievementData>>(mData.runningDatas.size());
			}

			IntObjectMap<IntObjectMap<AchievementData>> runningDatasT=runningDatas;

			if(!mData.runningDatas.isEmpty())
			{
				int runningDatas_freeVal=mData.runningDatas.getFreeValue();

				int[] runningDatasKeys=mData.runningDatas.getKeys();
				IntObjectMap<AchievementData>[] runningDatasValues=mData.runningDatas.getValues();

				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];

					if(runningDatasK!=runningDatas_freeVal)
					{
						IntObjectMap<AchievementData> runningDatasV=runningDatasValues[runningDatasI];

						int runningDatasU_key;
						IntObjectMap<AchievementData> runningDatasU_val;

						runningDatasU_key=runningDatasK;

						if(runningDatasV!=null)
						{
							int runningDatasU_val_size=runningDatasV.size();

							// Sized from the source inner map's live entry count.
							runningDatasU_val=new IntObjectMap<AchievementData>(runningDatasU_val_size);

							if(!runningDatasV.isEmpty())
							{
								int runningDatas_freeVal2=runningDatasV.getFreeValue();

								int[] runningDatasKeys2=runningDatasV.getKeys();
								AchievementData[] runningDatasValues2=runningDatasV.getValues();

								for(int runningDatasI2=runningDatasKeys2.Length - 1;runningDatasI2 >= 0;--runningDatasI2)
								{
									int runningDatasK2=runningDatasKeys2[runningDatasI2];

									if(runningDatasK2!=runningDatas_freeVal2)
									{
										AchievementData runningDatasV2=runningDatasValues2[runningDatasI2];

										int runningDatasU2_key;
										AchievementData runningDatasU2_val;

										runningDatasU2_key=runningDatasK2;

										if(runningDatasV2!=null)
										{
											// Each AchievementData is cloned individually, so the
											// copy shares no elements with the source.
											runningDatasU2_val=(AchievementData)runningDatasV2.clone();
										}
										else
										{
											runningDatasU2_val=null;
											nullObjError("runningDatasUU");
										}
										runningDatasU_val.put(runningDatasU2_key,runningDatasU2_val);
									}
								}
							}
						}
						else
						{
							// A null inner map in the source is stored as null under its key after
							// nullObjError is called.
							runningDatasU_val=null;
							nullObjError("runningDatasU");
						}
						
						runningDatasT.put(runningDatasU_key,runningDatasU_val);
					}
				}
			}
		}
		else
		{
			runningDatas=null;
			nullObjError("runningDatas");
		}
	}

	/// <summary>
	/// Casts without a type check. Two maps are equal when their sizes match and every live key
	/// here finds an equal element in the other map, compared with dataEquals. Two nulls count as
	/// equal.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		AdventurePartData mData=(AdventurePartData)data;


		//funcDataMap

		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;

			// Comparing sizes first lets the loop check keys from this side only: equal counts
			// plus every key here matching rules out extra keys on the other side.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;

			IntObjectMap<AdventureFunOneData> funcDataMapT2=mData.funcDataMap;

			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_freeVal=funcDataMap.getFreeValue();

				int[] funcDataMapKeys=funcDataMap.getKeys();
				AdventureFunOneData[] funcDataMapValues=funcDataMap.getValues();

				for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapK=funcDataMapKeys[funcDataMapI];

					if(funcDataMapK!=funcDataMap_freeVal)
					{
						AdventureFunOneData funcDataMapV=funcDataMapValues[funcDataMapI];

						// The lookup is by key, so slot order in the two hash tables does not
						// matter. Example: this {1:a} and other {2:b} both have size 1, but get(1)
						// on the other map gives null while a is non-null, so the result is false.
						AdventureFunOneData funcDataMapV2=funcDataMapT2.get(funcDataMapK);

						if(funcDataMapV2!=null)
						{
							if(funcDataMapV==null)
								return false;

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

		//runningDatas

		if(mData.runningDatas!=null)
		{
			if(runningDatas==null)
				return false;

			if(runningDatas.size()!=mData.runningDatas.size())
				return false;

			IntObjectMap<IntObjectMap<AchievementData>> runningDatasT2=mData.runningDatas;

			if(!runningDatas.isEmpty())
			{
				int runningDatas_freeVal=runningDatas.getFreeValue();

				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<AchievementData>[] runningDatasValues=runningDatas.getValues();

				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];

					if(runningDatasK!=runningDatas_freeVal)
					{
						IntObjectMap<AchievementData> runningDatasV=runningDatasValues[runningDatasI];

						IntObjectMap<AchievementData> runningDatasV2=runningDatasT2.get(runningDatasK);

						if(runningDatasV2!=null)
						{
							if(runningDatasV==null)
								return false;

							// Inner maps get the same size check before their keys are walked, for
							// the same reason as the outer check.
							if(runningDatasV.size()!=runningDatasV2.size())
								return false;

							IntObjectMap<AchievementData> runningDatasVT2=runningDatasV2;

							if(!runningDatasV.isEmpty())
							{
								int runningDatas_freeVal2=runningDatasV.getFreeValue();

								int[] runningDatasKeys2=runningDatasV.getKeys();
								AchievementData[] runningDatasValues2=runningDatasV.getValues();

								for(int runningDatasI2=runningDatasKeys2.Length - 1;runningDatasI2 >= 0;--runningDatasI2)
								{
									int runningDatasK2=runningDatasKeys2[runningDatasI2];

									if(runningDatasK2!=runningDatas_freeVal2)
									{
										AchievementData runningDatasV3=runningDatasValues2[runningDatasI2];

										AchievementData runningDatasV4=runningDatasVT2.get(runningDatasK2);

										if(runningDatasV4!=null)
										{
											if(runningDatasV3==null)
												return false;

											if(!runningDatasV3.dataEquals(runningDatasV4))
												return false;
										}
										else if(runningDatasV3!=null)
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

		// Reached only when both maps match at every level.
		return true;
	}

	/// <summary>
	/// Builds a readable dump. For each map it writes the field name, a colon and a type label,
	/// then the size in parentheses and a braced block with one "key:" line per entry. Each entry
	/// holds the element's own text or "Type=null"; a null map prints "=null" after the label.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//funcDataMap
		writer.writeTabs();;
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AdventureFunOneData>");
		
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_freeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();
				AdventureFunOneData[] funcDataMapValues=funcDataMap.getValues();
				
				// Entries appear in descending slot order, not key order, so the text depends on
				// the hash table layout.
				for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int funcDataMapK=funcDataMapKeys[funcDataMapI];
					
					if(funcDataMapK!=funcDataMap_freeVal)
					{
						AdventureFunOneData funcDataMapV=funcDataMapValues[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapK);
						writer.sb.Append(':');
						
						if(funcDataMapV!=null)
						{
							funcDataMapV.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AdventureFunOneData=null");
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

		//runningDatas
		writer.writeTabs();;
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntObjectMap<AchievementData>>");
		
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!runningDatas.isEmpty())
			{
				int runningDatas_freeVal=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				IntObjectMap<AchievementData>[] runningDatasValues=runningDatas.getValues();
				
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					
					if(runningDatasK!=runningDatas_freeVal)
					{
						IntObjectMap<AchievementData> runningDatasV=runningDatasValues[runningDatasI];
						
						writer.writeTabs();
						writer.sb.Append(runningDatasK);
						writer.sb.Append(':');
						// Each outer entry prints a nested map in the same shape, one indentation
						// level deeper through writeLeftBrace and writeRightBrace.
						writer.sb.Append("Map<int,AchievementData>");
						
						if(runningDatasV!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(runningDatasV.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							if(!runningDatasV.isEmpty())
							{
								int runningDatasV_freeVal=runningDatasV.getFreeValue();
								int[] runningDatasVKeys=runningDatasV.getKeys();
								AchievementData[] runningDatasVValues=runningDatasV.getValues();
								
								for(int runningDatasVI=runningDatasVKeys.Length - 1;runningDatasVI >= 0;--runningDatasVI)
								{
									int runningDatasVK=runningDatasVKeys[runningDatasVI];
									
									if(runningDatasVK!=runningDatasV_freeVal)
									{
										AchievementData runningDatasVV=runningDatasVValues[runningDatasVI];
										
										writer.writeTabs();
										writer.sb.Append(runningDatasVK);
										writer.sb.Append(':');
										
										if(runningDatasVV!=null)
										{
											runningDatasVV.writeDataString(writer);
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

	/// <summary>
	/// Gives both fields empty maps, so a write straight after this call emits two zero lengths
	/// instead of reaching nullObjError.
	/// </summary>
	public override void initDefault()
	{
		funcDataMap=new IntObjectMap<AdventureFunOneData>();
		runningDatas=new IntObjectMap<IntObjectMap<AchievementData>>();
	}

	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
		runningDatas=null;
	}
}
