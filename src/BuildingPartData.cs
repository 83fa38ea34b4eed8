/*
 * Holds the building-part state: integer-ID sets and maps for completed and accepted main and
 * branch tasks, a BuildingData per key, prosperity rewards, timed item entries and per-task reward
 * sets, plus scalar harvest and prosperity values. It implements BaseData's hooks to serialize
 * this state in a simple and a full binary form, to copy it shallowly or deeply, to compare it, to
 * print it as text and to reset it. Both read/write pairs walk the fields in one fixed order that
 * differs from declaration order. Each reader must consume exactly what its writer produced.
 * Hash-backed collections are walked over their raw key arrays, and keys equal to getFreeValue()
 * are skipped. Readers and toCopy clear and reuse a non-null collection and allocate one only for
 * a null field, while toRelease nulls every collection, so initDefault, a read or a copy has to
 * run before the object is written again.
 */
using ShineEngine;

/// <summary>
/// BuildingPart(BuildingPartPO)
/// </summary>
public class BuildingPartData:BaseData
{
	/// <summary>
	/// 任务建筑集合(已激活建筑)
	/// </summary>
	public IntSet completeSets;
	
	/// <summary>
	/// 已接的建筑任务(建筑ID：阶段)
	/// </summary>
	public IntIntMap acceptTasks;
	
	/// <summary>
	/// 当前建筑ID
	/// </summary>
	public int curBuildID;
	
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13110;
	
	/// <summary>
	/// 建筑数据组(已激活建筑)
	/// </summary>
	public IntObjectMap<BuildingData> buildingMap;

	/// <summary>
	/// 已接的中继任务(也算建筑任务,顺便在任务界面接)
	/// </summary>
	public IntList acceptSpecialTaskList;

	/// <summary>
	/// 支线任务集合
	/// </summary>
	public IntSet branchCompleteSets;

	/// <summary>
	/// 已接的支线任务(建筑ID：阶段)
	/// </summary>
	public IntIntMap branchAcceptTasks;

	/// <summary>
	/// 楼层产出上次领取时间
	/// </summary>
	public long floorHarvestTime;

	/// <summary>
	/// 庄园升级获得的祖产收益
	/// </summary>
	public long heritageAccGold;

	/// <summary>
	/// 离线收益收取货币类型
	/// </summary>
	public int harvestCltType;

	/// <summary>
	/// 离线收益收取货币数量
	/// </summary>
	public int harvestCltNum;

	/// <summary>
	/// 繁荣度转换标记
	/// </summary>
	public bool prosperityTransfer;

	/// <summary>
	/// 已领取繁荣度大礼包
	/// </summary>
	public IntSet chargedProsGift;

	/// <summary>
	/// 已领取繁荣度福利
	/// </summary>
	public IntSet receivedProsperity;

	/// <summary>
	/// 当前繁荣度等级
	/// </summary>
	public int curProsperityLv;

	/// <summary>
	/// 放置物品限时字典
	/// </summary>
	public IntLongMap itemLimitTimeDic;

	/// <summary>
	/// 已领取阶段奖励的任务
	/// </summary>
	public IntObjectMap<IntSet> receivedStageRewardTask;

	/// <summary>
	/// 已解锁的物品三角图鉴集合
	/// </summary>
	public IntSet unlockItemSets;

	/// <summary>
	/// 未建造图标的红点id集合
	/// </summary>
	public IntSet unbuildingRedPointIDs;
	
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public BuildingPartData()
	{
		// Every instance carries the dataID constant in the inherited _dataID field. It is set
		// here in the constructor and not in initDefault, so it holds before any collection exists
		// and survives toRelease.
		_dataID=dataID;
	}
	
	/// <summary>
	/// Rebuilds every field from the compact form produced by toWriteBytesSimple, in the same
	/// sequence. Each collection arrives as a readLen count followed by that many entries, so
	/// reading one entry too few or too many for a field shifts every later field and scalar out of
	/// place.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// len is reused for each collection in turn. The loops count it down to -1, so it is read
		// again from the stream before every collection.
		int len=stream.readLen();
		
		// An existing set is cleared and kept, so any other holder of this reference sees the
		// newly read contents. Only a null field gets a new instance.
		if(completeSets!=null)
		{
			completeSets.clear();
			// ensureCapacity sizes the reused set for the len entries that follow, before any are
			// added.
			completeSets.ensureCapacity(len);
		}
		else
		{
			// Sets are created without the length hint, while the maps below pass len to their
			// constructor.
			completeSets=new IntSet();
		}
		
		IntSet _completeSets=completeSets;
		
		// (--len)>=0 runs the body exactly len times: a len of 3 runs with len at 2, 1 and 0, and
		// a len of 0 skips the loop and leaves the set empty.
		for(;(--len)>=0;)
		{
			int k1;
			// Each set entry in the stream is a single int.
			_completeSets.add((k1=stream.readInt()));
		}
		
		// acceptTasks follows completeSets directly. Its count is the number of key/value pairs,
		// not the number of ints.
		len=stream.readLen();
		
		if(acceptTasks!=null)
		{
			acceptTasks.clear();
			acceptTasks.ensureCapacity(len);
		}
		else
		{
			// A null map is created with len as its initial size, so it needs no separate
			// ensureCapacity call.
			acceptTasks=new IntIntMap(len);
		}
		
		IntIntMap _acceptTasks=acceptTasks;
		
		for(;(--len)>=0;)
		{
			int k2=stream.readInt();
			// Each map entry is laid out as a key int and then a value int. The key read has to
			// happen before the inline value read.
			_acceptTasks.put(k2,stream.readInt());
		}
		
		// curBuildID sits between acceptTasks and buildingMap in the stream, so moving it means
		// changing both writers and both readers.
		curBuildID=stream.readInt();
		
		len=stream.readLen();
		
		// buildingMap is handled like the other maps: cleared and reused when present, created
		// with len otherwise.
		if(buildingMap!=null)
		{
			buildingMap.clear();
			buildingMap.ensureCapacity(len);
		}
		else
		{
			buildingMap=new IntObjectMap<BuildingData>(len);
		}
		
		IntObjectMap<BuildingData> _buildingMap=buildingMap;
		
		for(;(--len)>=0;)
		{
			int k3=stream.readInt();
			// The simple form casts the read object straight to BuildingData, so an object of
			// another type raises InvalidCastException here. The full reader instead converts such
			// an object through shadowCopy.
			BuildingData val7=(BuildingData)stream.readDataSimpleNotNull();
			_buildingMap.put(k3,val7);
		}
		
		// unlockItemSets is read right after buildingMap and not in declaration order, matching
		// both writers.
		len=stream.readLen();
		
		if(unlockItemSets!=null)
		{
			unlockItemSets.clear();
			unlockItemSets.ensureCapacity(len);
		}
		else
		{
			unlockItemSets=new IntSet();
		}
		
		IntSet _unlockItemSets=unlockItemSets;
		
		for(;(--len)>=0;)
		{
			int k4;
			_unlockItemSets.add((k4=stream.readInt()));
		}
		
		// acceptSpecialTaskList is a list, so the order of the ints in the stream becomes the list
		// order.
		len=stream.readLen();
		
		if(acceptSpecialTaskList!=null)
		{
			acceptSpecialTaskList.clear();
			acceptSpecialTaskList.ensureCapacity(len);
		}
		else
		{
			// The list keeps the stream's order, and toDataEquals compares it index by index.
			acceptSpecialTaskList=new IntList();
		}
		
		IntList _acceptSpecialTaskList=acceptSpecialTaskList;
		
		for(;(--len)>=0;)
		{
			int k5;
			_acceptSpecialTaskList.add((k5=stream.readInt()));
		}
		
		// branchCompleteSets and branchAcceptTasks repeat the layouts of completeSets and
		// acceptTasks.
		len=stream.readLen();
		
		if(branchCompleteSets!=null)
		{
			branchCompleteSets.clear();
			branchCompleteSets.ensureCapacity(len);
		}
		else
		{
			branchCompleteSets=new IntSet();
		}
		
		IntSet _branchCompleteSets=branchCompleteSets;
		
		for(;(--len)>=0;)
		{
			int k6;
			_branchCompleteSets.add((k6=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(branchAcceptTasks!=null)
		{
			branchAcceptTasks.clear();
			branchAcceptTasks.ensureCapacity(len);
		}
		else
		{
			// A null branch map is created with len as its initial size, like acceptTasks.
			branchAcceptTasks=new IntIntMap(len);
		}
		
		IntIntMap _branchAcceptTasks=branchAcceptTasks;
		
		for(;(--len)>=0;)
		{
			int k7=stream.readInt();
			_branchAcceptTasks.put(k7,stream.readInt());
		}
		
		// Five scalars follow branchAcceptTasks in this order: two longs, two ints and one bool.
		floorHarvestTime=stream.readLong();
		heritageAccGold=stream.readLong();
		harvestCltType=stream.readInt();
		harvestCltNum=stream.readInt();
		prosperityTransfer=stream.readBoolean();
		// receivedProsperity is read before chargedProsGift, which is the reverse of their
		// declaration order.
		len=stream.readLen();
		
		if(receivedProsperity!=null)
		{
			receivedProsperity.clear();
			receivedProsperity.ensureCapacity(len);
		}
		else
		{
			receivedProsperity=new IntSet();
		}
		
		IntSet _receivedProsperity=receivedProsperity;
		
		for(;(--len)>=0;)
		{
			int k8;
			_receivedProsperity.add((k8=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(chargedProsGift!=null)
		{
			chargedProsGift.clear();
			chargedProsGift.ensureCapacity(len);
		}
		else
		{
			chargedProsGift=new IntSet();
		}
		
		IntSet _chargedProsGift=chargedProsGift;
		
		for(;(--len)>=0;)
		{
			int k9;
			_chargedProsGift.add((k9=stream.readInt()));
		}
		
		// curProsperityLv sits between chargedProsGift and itemLimitTimeDic, a single int with no
		// length prefix.
		curProsperityLv=stream.readInt();
		len=stream.readLen();
		
		if(itemLimitTimeDic!=null)
		{
			itemLimitTimeDic.clear();
			itemLimitTimeDic.ensureCapacity(len);
		}
		else
		{
			// A null itemLimitTimeDic is created with len as its initial size.
			itemLimitTimeDic=new IntLongMap(len);
		}
		
		IntLongMap _itemLimitTimeDic=itemLimitTimeDic;
		
		for(;(--len)>=0;)
		{
			int k10=stream.readInt();
			// Values in this map are longs, so each entry is an int key followed by a long.
			_itemLimitTimeDic.put(k10,stream.readLong());
		}
		
		// The last field is a map whose values are sets, so each entry carries a nested count.
		len=stream.readLen();
		
		if(receivedStageRewardTask!=null)
		{
			receivedStageRewardTask.clear();
			receivedStageRewardTask.ensureCapacity(len);
		}
		else
		{
			receivedStageRewardTask=new IntObjectMap<IntSet>(len);
		}
		
		IntObjectMap<IntSet> _receivedStageRewardTask=receivedStageRewardTask;
		
		// Each entry nests a set: the key, an inner count, then that many ints. For example, key 5
		// with the set {1,2} reads as 5, 2 and then the two ints.
		for(;(--len)>=0;)
		{
			int k11=stream.readInt();
			int len11;
			// Inner sets are always newly allocated, even when the outer map was reused. Any inner
			// sets the map held before are dropped, not refilled.
			IntSet val9=new IntSet();
			IntSet _val9=val9;
			
			// The inner count has its own variable, so the outer len is untouched while the inner
			// loop runs.
			for(len11=stream.readLen();(--len11)>=0;)
			{
				int k12;
				_val9.add((k12=stream.readInt()));
			}
			
			// The inner set is stored only after all of its ints have been read.
			_receivedStageRewardTask.put(k11,val9);
		}
	}
	
	/// <summary>
	/// Writes the compact form read back by toReadBytesSimple, field by field in the same sequence.
	/// Each collection is written as its size followed by its entries, and the reader trusts that
	/// size as the exact entry count.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// A null collection is not written at all. nullObjError is called with the field name
		// instead, and no length is emitted for that field.
		if(completeSets!=null)
		{
			// size() is written, not the key-array length. The loop below walks the whole backing
			// key array and emits only the keys that differ from getFreeValue(), and that emitted
			// number must equal the written size for the reader.
			stream.writeLen(completeSets.size());
			
			if(!completeSets.isEmpty())
			{
				// Keys equal to this value mark array slots that the loop passes over.
				int freeVal1=completeSets.getFreeValue();
				
				int[] keys1;
				
				// The loop walks the key array from its last index down. The order the reader
				// receives follows the array layout, which makes no difference when the entries
				// are put back into a set.
				for(int i1=(keys1=completeSets.getKeys()).Length - 1;i1>=0;--i1) //逆序遍历,挺合理吧
				{
					int v1;
					if((v1=keys1[i1])!=freeVal1)
					{
						stream.writeInt(v1);
					}
				}
			}
		}
		else
		{
			nullObjError("completeSets");
		}
		
		if(acceptTasks!=null)
		{
			// For a map the size is written once and then counts key/value pairs.
			stream.writeLen(acceptTasks.size());
			
			if(!acceptTasks.isEmpty())
			{
				int freeVal2=acceptTasks.getFreeValue();
				
				int[] keys2;
				// Values come from a parallel array, read at the same index as the key.
				int[] values2=acceptTasks.getValues();
				
				for(int i2=(keys2=acceptTasks.getKeys()).Length - 1;i2>=0;--i2) //逆序遍历,挺合理吧
				{
					int k2;
					if((k2=keys2[i2])!=freeVal2)
					{
						// values2[i2] belongs to keys2[i2], so both arrays are taken from the same
						// map before the loop starts.
						int v2=values2[i2];
						stream.writeInt(k2);
						stream.writeInt(v2);
					}
				}
			}
		}
		else
		{
			nullObjError("acceptTasks");
		}
		
		// The scalar goes out at the same position where toReadBytesSimple expects it.
		stream.writeInt(curBuildID);
		
		if(buildingMap!=null)
		{
			stream.writeLen(buildingMap.size());
			
			if(!buildingMap.isEmpty())
			{
				int freeVal3=buildingMap.getFreeValue();
				
				int[] keys3;
				BuildingData[] values3=buildingMap.getValues();
				
				for(int i3=(keys3=buildingMap.getKeys()).Length - 1;i3>=0;--i3) //逆序遍历,挺合理吧
				{
					int k3;
					if((k3=keys3[i3])!=freeVal3)
					{
						// The key is written first. Then a non-null value is serialized, and a
						// null value is reported by name through nullObjError.
						BuildingData v3=values3[i3];
						stream.writeInt(k3);
						
						if(v3!=null)
							stream.writeDataSimpleNotNull(v3);
						else
							nullObjError("buildingMapV");
					}
				}
			}
		}
		else
		{
			nullObjError("buildingMap");
		}
		
		// unlockItemSets is written right after buildingMap, matching the readers.
		if(unlockItemSets!=null)
		{
			stream.writeLen(unlockItemSets.size());
			
			if(!unlockItemSets.isEmpty())
			{
				int freeVal4=unlockItemSets.getFreeValue();
				
				int[] keys4;
				
				for(int i4=(keys4=unlockItemSets.getKeys()).Length - 1;i4>=0;--i4) //逆序遍历,挺合理吧
				{
					int v4;
					if((v4=keys4[i4])!=freeVal4)
					{
						stream.writeInt(v4);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockItemSets");
		}
		
		if(acceptSpecialTaskList!=null)
		{
			stream.writeLen(acceptSpecialTaskList.size());
			
			if(!acceptSpecialTaskList.isEmpty())
			{
				// Lists are walked by index from 0 upward, so their order is kept, unlike in the
				// set and map loops.
				int[] values5=acceptSpecialTaskList.getValues();
				
				// The loop is bounded by length() and not by the values array's Length.
				for(int i5=0,len5=acceptSpecialTaskList.length();i5<len5;++i5)
				{
					int v5=values5[i5];
					stream.writeInt(v5);
				}
			}
		}
		else
		{
			nullObjError("acceptSpecialTaskList");
		}
		
		// The branch collections repeat the layouts of their main-task counterparts.
		if(branchCompleteSets!=null)
		{
			stream.writeLen(branchCompleteSets.size());
			
			if(!branchCompleteSets.isEmpty())
			{
				int freeVal6=branchCompleteSets.getFreeValue();
				
				int[] keys6;
				
				for(int i6=(keys6=branchCompleteSets.getKeys()).Length - 1;i6>=0;--i6) //逆序遍历,挺合理吧
				{
					int v6;
					if((v6=keys6[i6])!=freeVal6)
					{
						stream.writeInt(v6);
					}
				}
			}
		}
		else
		{
			nullObjError("branchCompleteSets");
		}
		
		if(branchAcceptTasks!=null)
		{
			stream.writeLen(branchAcceptTasks.size());
			
			if(!branchAcceptTasks.isEmpty())
			{
				int freeVal7=branchAcceptTasks.getFreeValue();
				
				int[] keys7;
				int[] values7=branchAcceptTasks.getValues();
				
				for(int i7=(keys7=branchAcceptTasks.getKeys()).Length - 1;i7>=0;--i7) //逆序遍历,挺合理吧
				{
					int k7;
					if((k7=keys7[i7])!=freeVal7)
					{
						int v7=values7[i7];
						stream.writeInt(k7);
						stream.writeInt(v7);
					}
				}
			}
		}
		else
		{
			nullObjError("branchAcceptTasks");
		}
		
		// Scalars are written in the sequence the reader expects: two longs, two ints and one
		// bool.
		stream.writeLong(floorHarvestTime);
		stream.writeLong(heritageAccGold);
		stream.writeInt(harvestCltType);
		stream.writeInt(harvestCltNum);
		stream.writeBoolean(prosperityTransfer);
		
		// receivedProsperity precedes chargedProsGift here as in both readers.
		if(receivedProsperity!=null)
		{
			stream.writeLen(receivedProsperity.size());
			
			if(!receivedProsperity.isEmpty())
			{
				int freeVal8=receivedProsperity.getFreeValue();
				
				int[] keys8;
				
				for(int i8=(keys8=receivedProsperity.getKeys()).Length - 1;i8>=0;--i8) //逆序遍历,挺合理吧
				{
					int v8;
					if((v8=keys8[i8])!=freeVal8)
					{
						stream.writeInt(v8);
					}
				}
			}
		}
		else
		{
			nullObjError("receivedProsperity");
		}
		
		if(chargedProsGift!=null)
		{
			stream.writeLen(chargedProsGift.size());
			
			if(!chargedProsGift.isEmpty())
			{
				int freeVal9=chargedProsGift.getFreeValue();
				
				int[] keys9;
				
				for(int i9=(keys9=chargedProsGift.getKeys()).Length - 1;i9>=0;--i9) //逆序遍历,挺合理吧
				{
					int v9;
					if((v9=keys9[i9])!=freeVal9)
					{
						stream.writeInt(v9);
					}
				}
			}
		}
		else
		{
			nullObjError("chargedProsGift");
		}
		
		// curProsperityLv goes between chargedProsGift and itemLimitTimeDic.
		stream.writeInt(curProsperityLv);
		
		if(itemLimitTimeDic!=null)
		{
			stream.writeLen(itemLimitTimeDic.size());
			
			if(!itemLimitTimeDic.isEmpty())
			{
				int freeVal10=itemLimitTimeDic.getFreeValue();
				
				int[] keys10;
				// The values array holds longs, matching the readLong call on the read side.
				long[] values10=itemLimitTimeDic.getValues();
				
				for(int i10=(keys10=itemLimitTimeDic.getKeys()).Length - 1;i10>=0;--i10) //逆序遍历,挺合理吧
				{
					int k10;
					if((k10=keys10[i10])!=freeVal10)
					{
						long v10=values10[i10];
						stream.writeInt(k10);
						stream.writeLong(v10);
					}
				}
			}
		}
		else
		{
			nullObjError("itemLimitTimeDic");
		}
		
		// For each key, the nested set is written as its own size plus its non-free keys,
		// mirroring the nested read loop.
		if(receivedStageRewardTask!=null)
		{
			stream.writeLen(receivedStageRewardTask.size());
			
			if(!receivedStageRewardTask.isEmpty())
			{
				int freeVal11=receivedStageRewardTask.getFreeValue();
				
				int[] keys11;
				IntSet[] values11=receivedStageRewardTask.getValues();
				
				for(int i11=(keys11=receivedStageRewardTask.getKeys()).Length - 1;i11>=0;--i11) //逆序遍历,挺合理吧
				{
					int k11;
					if((k11=keys11[i11])!=freeVal11)
					{
						IntSet v11=values11[i11];
						// The key is written before the null check, and the inner set follows only
						// when it exists.
						stream.writeInt(k11);
						
						if(v11!=null)
						{
							// The inner size tells the reader how many ints belong to this key
							// before the next key starts.
							stream.writeLen(v11.size());
							
							if(!v11.isEmpty())
							{
								int freeVal12=v11.getFreeValue();
								
								int[] keys12;
								
								for(int i12=(keys12=v11.getKeys()).Length - 1;i12>=0;--i12) //逆序遍历,挺合理吧
								{
									int v12;
									if((v12=keys12[i12])!=freeVal12)
									{
										stream.writeInt(v12);
									}
								}
							}
						}
						else
						{
							nullObjError("receivedStageRewardTaskV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("receivedStageRewardTask");
		}
	}
	
	/// <summary>
	/// Copies every field from another BuildingPartData by reference. Afterwards both objects share
	/// the same collection instances and the same BuildingData objects, so changing a collection
	/// through one object changes it for the other. A source of any other type is ignored without
	/// error.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BuildingPartData))
			return;
		
		BuildingPartData dataT=(BuildingPartData)data;
		
		// These are plain reference assignments: no collection is copied here.
		completeSets=dataT.completeSets;
		acceptTasks=dataT.acceptTasks;
		curBuildID=dataT.curBuildID;
		buildingMap=dataT.buildingMap;
		unlockItemSets=dataT.unlockItemSets;
		acceptSpecialTaskList=dataT.acceptSpecialTaskList;
		branchCompleteSets=dataT.branchCompleteSets;
		branchAcceptTasks=dataT.branchAcceptTasks;
		// Scalars are value types, so each object ends up with its own copy of them.
		floorHarvestTime=dataT.floorHarvestTime;
		heritageAccGold=dataT.heritageAccGold;
		harvestCltType=dataT.harvestCltType;
		harvestCltNum=dataT.harvestCltNum;
		prosperityTransfer=dataT.prosperityTransfer;
		receivedProsperity=dataT.receivedProsperity;
		chargedProsGift=dataT.chargedProsGift;
		curProsperityLv=dataT.curProsperityLv;
		itemLimitTimeDic=dataT.itemLimitTimeDic;
		receivedStageRewardTask=dataT.receivedStageRewardTask;
	}
	
	/// <summary>
	/// Makes this object an independent copy of another BuildingPartData. Each collection is
	/// refilled entry by entry, BuildingData values come from clone(), inner sets are rebuilt, and
	/// this object's own non-null collections are reused after clearing. A source of another type
	/// leaves this object unchanged.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BuildingPartData))
			return;
		
		BuildingPartData dataT=(BuildingPartData)data;
		
		// When the source field is null, this field is set to null too and reported via
		// nullObjError, so the null state carries over.
		if(dataT.completeSets!=null)
		{
			if(completeSets!=null)
			{
				// Clearing first means a reused set ends up holding only the source's entries, and
				// ensureCapacity sizes it for them.
				completeSets.clear();
				completeSets.ensureCapacity(dataT.completeSets.size());
			}
			else
			{
				completeSets=new IntSet();
			}
			
			IntSet completeSetsT=completeSets;
			
			if(!dataT.completeSets.isEmpty())
			{
				int freeVal13=dataT.completeSets.getFreeValue();
				
				int[] keys13;
				
				for(int i13=(keys13=dataT.completeSets.getKeys()).Length - 1;i13>=0;--i13) //逆序遍历,挺合理吧
				{
					int v13;
					// Slots of the source array that hold the free value are skipped, as in the
					// writers.
					if((v13=keys13[i13])!=freeVal13)
					{
						int v132=v13;
						completeSetsT.add(v132);
					}
				}
			}
		}
		else
		{
			completeSets=null;
			nullObjError("completeSets");
		}
		
		if(dataT.acceptTasks!=null)
		{
			if(acceptTasks!=null)
			{
				acceptTasks.clear();
				acceptTasks.ensureCapacity(dataT.acceptTasks.size());
			}
			else
			{
				// A new map takes the source's size as its initial size.
				acceptTasks=new IntIntMap(dataT.acceptTasks.size());
			}
			
			IntIntMap acceptTasksT=acceptTasks;
			
			if(!dataT.acceptTasks.isEmpty())
			{
				int freeVal14=dataT.acceptTasks.getFreeValue();
				
				int[] keys14;
				int[] values14=dataT.acceptTasks.getValues();
				
				for(int i14=(keys14=dataT.acceptTasks.getKeys()).Length - 1;i14>=0;--i14) //逆序遍历,挺合理吧
				{
					int k14;
					if((k14=keys14[i14])!=freeVal14)
					{
						int v14=values14[i14];
						int k142=k14;
						int v142=v14;
						acceptTasksT.put(k142,v142);
					}
				}
			}
		}
		else
		{
			acceptTasks=null;
			nullObjError("acceptTasks");
		}
		
		// curBuildID is a plain int and needs no null handling.
		curBuildID=dataT.curBuildID;
		
		if(dataT.buildingMap!=null)
		{
			if(buildingMap!=null)
			{
				buildingMap.clear();
				buildingMap.ensureCapacity(dataT.buildingMap.size());
			}
			else
			{
				// A null buildingMap here is created with the source's size.
				buildingMap=new IntObjectMap<BuildingData>(dataT.buildingMap.size());
			}
			
			IntObjectMap<BuildingData> buildingMapT=buildingMap;
			
			if(!dataT.buildingMap.isEmpty())
			{
				int freeVal15=dataT.buildingMap.getFreeValue();
				
				int[] keys15;
				BuildingData[] values15=dataT.buildingMap.getValues();
				
				for(int i15=(keys15=dataT.buildingMap.getKeys()).Length - 1;i15>=0;--i15) //逆序遍历,挺合理吧
				{
					int k15;
					if((k15=keys15[i15])!=freeVal15)
					{
						BuildingData v15=values15[i15];
						int k152=k15;
						BuildingData v152;
						
						// Each BuildingData is replaced by the result of its clone() call and not
						// shared by reference, unlike in toShadowCopy.
						if(v15!=null)
							v152=(BuildingData)v15.clone();
						else
						{
							// A null value stays null in the copy and is reported as buildingMapU.
							v152=null;
							nullObjError("buildingMapU");
						}
						
						buildingMapT.put(k152,v152);
					}
				}
			}
		}
		else
		{
			buildingMap=null;
			nullObjError("buildingMap");
		}
		
		if(dataT.unlockItemSets!=null)
		{
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(dataT.unlockItemSets.size());
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			
			IntSet unlockItemSetsT=unlockItemSets;
			
			if(!dataT.unlockItemSets.isEmpty())
			{
				int freeVal16=dataT.unlockItemSets.getFreeValue();
				
				int[] keys16;
				
				for(int i16=(keys16=dataT.unlockItemSets.getKeys()).Length - 1;i16>=0;--i16) //逆序遍历,挺合理吧
				{
					int v16;
					if((v16=keys16[i16])!=freeVal16)
					{
						int v162=v16;
						unlockItemSetsT.add(v162);
					}
				}
			}
		}
		else
		{
			unlockItemSets=null;
			nullObjError("unlockItemSets");
		}
		
		if(dataT.acceptSpecialTaskList!=null)
		{
			if(acceptSpecialTaskList!=null)
			{
				acceptSpecialTaskList.clear();
				acceptSpecialTaskList.ensureCapacity(dataT.acceptSpecialTaskList.size());
			}
			else
			{
				acceptSpecialTaskList=new IntList();
			}
			
			IntList acceptSpecialTaskListT=acceptSpecialTaskList;
			
			if(!dataT.acceptSpecialTaskList.isEmpty())
			{
				int[] values17=dataT.acceptSpecialTaskList.getValues();
				
				// The list is copied by index from 0 upward, so order is kept.
				for(int i17=0,len17=dataT.acceptSpecialTaskList.length();i17<len17;++i17)
				{
					int v17=values17[i17];
					int v172=v17;
					acceptSpecialTaskListT.add(v172);
				}
			}
		}
		else
		{
			acceptSpecialTaskList=null;
			nullObjError("acceptSpecialTaskList");
		}
		
		if(dataT.branchCompleteSets!=null)
		{
			if(branchCompleteSets!=null)
			{
				branchCompleteSets.clear();
				branchCompleteSets.ensureCapacity(dataT.branchCompleteSets.size());
			}
			else
			{
				branchCompleteSets=new IntSet();
			}
			
			IntSet branchCompleteSetsT=branchCompleteSets;
			
			if(!dataT.branchCompleteSets.isEmpty())
			{
				int freeVal18=dataT.branchCompleteSets.getFreeValue();
				
				int[] keys18;
				
				for(int i18=(keys18=dataT.branchCompleteSets.getKeys()).Length - 1;i18>=0;--i18) //逆序遍历,挺合理吧
				{
					int v18;
					if((v18=keys18[i18])!=freeVal18)
					{
						int v182=v18;
						branchCompleteSetsT.add(v182);
					}
				}
			}
		}
		else
		{
			branchCompleteSets=null;
			nullObjError("branchCompleteSets");
		}
		
		if(dataT.branchAcceptTasks!=null)
		{
			if(branchAcceptTasks!=null)
			{
				branchAcceptTasks.clear();
				branchAcceptTasks.ensureCapacity(dataT.branchAcceptTasks.size());
			}
			else
			{
				branchAcceptTasks=new IntIntMap(dataT.branchAcceptTasks.size());
			}
			
			IntIntMap branchAcceptTasksT=branchAcceptTasks;
			
			if(!dataT.branchAcceptTasks.isEmpty())
			{
				int freeVal19=dataT.branchAcceptTasks.getFreeValue();
				
				int[] keys19;
				int[] values19=dataT.branchAcceptTasks.getValues();
				
				for(int i19=(keys19=dataT.branchAcceptTasks.getKeys()).Length - 1;i19>=0;--i19) //逆序遍历,挺合理吧
				{
					int k19;
					if((k19=keys19[i19])!=freeVal19)
					{
						int v19=values19[i19];
						int k192=k19;
						int v192=v19;
						branchAcceptTasksT.put(k192,v192);
					}
				}
			}
		}
		else
		{
			branchAcceptTasks=null;
			nullObjError("branchAcceptTasks");
		}
		
		// Scalars are copied directly between the collection copies.
		floorHarvestTime=dataT.floorHarvestTime;
		heritageAccGold=dataT.heritageAccGold;
		harvestCltType=dataT.harvestCltType;
		harvestCltNum=dataT.harvestCltNum;
		prosperityTransfer=dataT.prosperityTransfer;
		
		if(dataT.receivedProsperity!=null)
		{
			if(receivedProsperity!=null)
			{
				receivedProsperity.clear();
				receivedProsperity.ensureCapacity(dataT.receivedProsperity.size());
			}
			else
			{
				receivedProsperity=new IntSet();
			}
			
			IntSet receivedProsperityT=receivedProsperity;
			
			if(!dataT.receivedProsperity.isEmpty())
			{
				int freeVal20=dataT.receivedProsperity.getFreeValue();
				
				int[] keys20;
				
				for(int i20=(keys20=dataT.receivedProsperity.getKeys()).Length - 1;i20>=0;--i20) //逆序遍历,挺合理吧
				{
					int v20;
					if((v20=keys20[i20])!=freeVal20)
					{
						int v202=v20;
						receivedProsperityT.add(v202);
					}
				}
			}
		}
		else
		{
			receivedProsperity=null;
			nullObjError("receivedProsperity");
		}
		
		if(dataT.chargedProsGift!=null)
		{
			if(chargedProsGift!=null)
			{
				chargedProsGift.clear();
				chargedProsGift.ensureCapacity(dataT.chargedProsGift.size());
			}
			else
			{
				chargedProsGift=new IntSet();
			}
			
			IntSet chargedProsGiftT=chargedProsGift;
			
			if(!dataT.chargedProsGift.isEmpty())
			{
				int freeVal21=dataT.chargedProsGift.getFreeValue();
				
				int[] keys21;
				
				for(int i21=(keys21=dataT.chargedProsGift.getKeys()).Length - 1;i21>=0;--i21) //逆序遍历,挺合理吧
				{
					int v21;
					if((v21=keys21[i21])!=freeVal21)
					{
						int v212=v21;
						chargedProsGiftT.add(v212);
					}
				}
			}
		}
		else
		{
			chargedProsGift=null;
			nullObjError("chargedProsGift");
		}
		
		// curProsperityLv is copied at its place between chargedProsGift and itemLimitTimeDic.
		curProsperityLv=dataT.curProsperityLv;
		
		if(dataT.itemLimitTimeDic!=null)
		{
			if(itemLimitTimeDic!=null)
			{
				itemLimitTimeDic.clear();
				itemLimitTimeDic.ensureCapacity(dataT.itemLimitTimeDic.size());
			}
			else
			{
				itemLimitTimeDic=new IntLongMap(dataT.itemLimitTimeDic.size());
			}
			
			IntLongMap itemLimitTimeDicT=itemLimitTimeDic;
			
			if(!dataT.itemLimitTimeDic.isEmpty())
			{
				int freeVal22=dataT.itemLimitTimeDic.getFreeValue();
				
				int[] keys22;
				long[] values22=dataT.itemLimitTimeDic.getValues();
				
				for(int i22=(keys22=dataT.itemLimitTimeDic.getKeys()).Length - 1;i22>=0;--i22) //逆序遍历,挺合理吧
				{
					int k22;
					if((k22=keys22[i22])!=freeVal22)
					{
						long v22=values22[i22];
						int k222=k22;
						long v222=v22;
						itemLimitTimeDicT.put(k222,v222);
					}
				}
			}
		}
		else
		{
			itemLimitTimeDic=null;
			nullObjError("itemLimitTimeDic");
		}
		
		if(dataT.receivedStageRewardTask!=null)
		{
			if(receivedStageRewardTask!=null)
			{
				receivedStageRewardTask.clear();
				receivedStageRewardTask.ensureCapacity(dataT.receivedStageRewardTask.size());
			}
			else
			{
				// A null receivedStageRewardTask is created with the source's size.
				receivedStageRewardTask=new IntObjectMap<IntSet>(dataT.receivedStageRewardTask.size());
			}
			
			IntObjectMap<IntSet> receivedStageRewardTaskT=receivedStageRewardTask;
			
			if(!dataT.receivedStageRewardTask.isEmpty())
			{
				int freeVal23=dataT.receivedStageRewardTask.getFreeValue();
				
				int[] keys23;
				IntSet[] values23=dataT.receivedStageRewardTask.getValues();
				
				for(int i23=(keys23=dataT.receivedStageRewardTask.getKeys()).Length - 1;i23>=0;--i23) //逆序遍历,挺合理吧
				{
					int k23;
					if((k23=keys23[i23])!=freeVal23)
					{
						IntSet v23=values23[i23];
						int k232=k23;
						IntSet v232;
						
						if(v23!=null)
						{
							// Inner sets are always new IntSet instances, never reused from this
							// object's earlier map, so the copy shares no inner set with the
							// source.
							v232=new IntSet();
							IntSet v232T=v232;
							
							if(!v23.isEmpty())
							{
								int freeVal24=v23.getFreeValue();
								
								int[] keys24;
								
								for(int i24=(keys24=v23.getKeys()).Length - 1;i24>=0;--i24) //逆序遍历,挺合理吧
								{
									int v24;
									if((v24=keys24[i24])!=freeVal24)
									{
										int v242=v24;
										v232T.add(v242);
									}
								}
							}
						}
						else
						{
							// A null inner set stays null in the copy and is reported as
							// receivedStageRewardTaskU.
							v232=null;
							nullObjError("receivedStageRewardTaskU");
						}
						
						receivedStageRewardTaskT.put(k232,v232);
					}
				}
			}
		}
		else
		{
			receivedStageRewardTask=null;
			nullObjError("receivedStageRewardTask");
		}
	}
	
	/// <summary>
	/// Returns the class name as a fixed string literal, so renaming the class does not change it.
	/// </summary>
	public override string getDataClassName()
	{
		return "BuildingPartData";
	}
	
	/// <summary>
	/// Reads the full form written by toWriteBytesFull. The field sequence and collection layouts
	/// match the simple reader; the differences are the startReadObj/endReadObj bracket around all
	/// fields and the type handling for BuildingData values.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here must be passed to endReadObj at the end, so every field read
		// belongs between the two calls.
		int off=stream.startReadObj();
		int len=stream.readLen();
		
		if(completeSets!=null)
		{
			completeSets.clear();
			completeSets.ensureCapacity(len);
		}
		else
		{
			completeSets=new IntSet();
		}
		
		IntSet _completeSets=completeSets;
		
		for(;(--len)>=0;)
		{
			int k25;
			_completeSets.add((k25=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(acceptTasks!=null)
		{
			acceptTasks.clear();
			acceptTasks.ensureCapacity(len);
		}
		else
		{
			acceptTasks=new IntIntMap(len);
		}
		
		IntIntMap _acceptTasks=acceptTasks;
		
		for(;(--len)>=0;)
		{
			int k26=stream.readInt();
			_acceptTasks.put(k26,stream.readInt());
		}
		
		// curBuildID keeps the same position as in the simple form.
		curBuildID=stream.readInt();
		
		len=stream.readLen();
		
		if(buildingMap!=null)
		{
			buildingMap.clear();
			buildingMap.ensureCapacity(len);
		}
		else
		{
			buildingMap=new IntObjectMap<BuildingData>(len);
		}
		
		IntObjectMap<BuildingData> _buildingMap=buildingMap;
		
		for(;(--len)>=0;)
		{
			int k27=stream.readInt();
			BuildingData val27;
			// readDataFullNotNull returns a BaseData, which may not be a BuildingData, so its type
			// is checked before it is stored.
			BaseData val25=stream.readDataFullNotNull();
			
			if(val25!=null)
			{
				// A BuildingData, or any subclass of it, is stored as it is.
				if(val25 is BuildingData)
				{
					val27=(BuildingData)val25;
				}
				else
				{
					// Otherwise a new BuildingData is created and filled from the read object.
					val27=new BuildingData();
					
					// The conversion fits only when the read object's type is BuildingData's base
					// type or an interface BuildingData implements. For any other type,
					// throwTypeReadError receives the expected and actual types.
					if(!(val25.GetType().IsAssignableFrom(typeof(BuildingData))))
					{
						stream.throwTypeReadError(typeof(BuildingData),val25.GetType());
					}
					
					// shadowCopy fills the new BuildingData from the read object by reference.
					val27.shadowCopy(val25);
				}
			}
			else
			{
				// A null result is stored as a null value under its key.
				val27=null;
			}
			
			_buildingMap.put(k27,val27);
		}
		
		// From here on the full reader matches the simple reader step for step.
		len=stream.readLen();
		
		if(unlockItemSets!=null)
		{
			unlockItemSets.clear();
			unlockItemSets.ensureCapacity(len);
		}
		else
		{
			unlockItemSets=new IntSet();
		}
		
		IntSet _unlockItemSets=unlockItemSets;
		
		for(;(--len)>=0;)
		{
			int k28;
			_unlockItemSets.add((k28=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(acceptSpecialTaskList!=null)
		{
			acceptSpecialTaskList.clear();
			acceptSpecialTaskList.ensureCapacity(len);
		}
		else
		{
			acceptSpecialTaskList=new IntList();
		}
		
		IntList _acceptSpecialTaskList=acceptSpecialTaskList;
		
		for(;(--len)>=0;)
		{
			int k29;
			_acceptSpecialTaskList.add((k29=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(branchCompleteSets!=null)
		{
			branchCompleteSets.clear();
			branchCompleteSets.ensureCapacity(len);
		}
		else
		{
			branchCompleteSets=new IntSet();
		}
		
		IntSet _branchCompleteSets=branchCompleteSets;
		
		for(;(--len)>=0;)
		{
			int k30;
			_branchCompleteSets.add((k30=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(branchAcceptTasks!=null)
		{
			branchAcceptTasks.clear();
			branchAcceptTasks.ensureCapacity(len);
		}
		else
		{
			branchAcceptTasks=new IntIntMap(len);
		}
		
		IntIntMap _branchAcceptTasks=branchAcceptTasks;
		
		for(;(--len)>=0;)
		{
			int k31=stream.readInt();
			_branchAcceptTasks.put(k31,stream.readInt());
		}
		
		// The scalar block follows branchAcceptTasks in the same order as in the simple form.
		floorHarvestTime=stream.readLong();
		heritageAccGold=stream.readLong();
		harvestCltType=stream.readInt();
		harvestCltNum=stream.readInt();
		prosperityTransfer=stream.readBoolean();
		len=stream.readLen();
		
		if(receivedProsperity!=null)
		{
			receivedProsperity.clear();
			receivedProsperity.ensureCapacity(len);
		}
		else
		{
			receivedProsperity=new IntSet();
		}
		
		IntSet _receivedProsperity=receivedProsperity;
		
		for(;(--len)>=0;)
		{
			int k32;
			_receivedProsperity.add((k32=stream.readInt()));
		}
		
		len=stream.readLen();
		
		if(chargedProsGift!=null)
		{
			chargedProsGift.clear();
			chargedProsGift.ensureCapacity(len);
		}
		else
		{
			chargedProsGift=new IntSet();
		}
		
		IntSet _chargedProsGift=chargedProsGift;
		
		for(;(--len)>=0;)
		{
			int k33;
			_chargedProsGift.add((k33=stream.readInt()));
		}
		
		curProsperityLv=stream.readInt();
		len=stream.readLen();
		
		if(itemLimitTimeDic!=null)
		{
			itemLimitTimeDic.clear();
			itemLimitTimeDic.ensureCapacity(len);
		}
		else
		{
			itemLimitTimeDic=new IntLongMap(len);
		}
		
		IntLongMap _itemLimitTimeDic=itemLimitTimeDic;
		
		for(;(--len)>=0;)
		{
			int k34=stream.readInt();
			_itemLimitTimeDic.put(k34,stream.readLong());
		}
		
		len=stream.readLen();
		
		if(receivedStageRewardTask!=null)
		{
			receivedStageRewardTask.clear();
			receivedStageRewardTask.ensureCapacity(len);
		}
		else
		{
			receivedStageRewardTask=new IntObjectMap<IntSet>(len);
		}
		
		IntObjectMap<IntSet> _receivedStageRewardTask=receivedStageRewardTask;
		
		for(;(--len)>=0;)
		{
			int k35=stream.readInt();
			int len35;
			// Inner sets are new instances here too, so earlier inner sets are dropped.
			IntSet val29=new IntSet();
			IntSet _val29=val29;
			
			for(len35=stream.readLen();(--len35)>=0;)
			{
				int k36;
				_val29.add((k36=stream.readInt()));
			}
			
			_receivedStageRewardTask.put(k35,val29);
		}
		
		// Closes the object bracket opened by startReadObj, using the saved offset.
		stream.endReadObj(off);
	}
	
	/// <summary>
	/// Writes the full form read by toReadBytesFull. It uses the same field sequence as
	/// toWriteBytesSimple, wrapped between startWriteObj and endWriteObj, and writes BuildingData
	/// values through writeDataFullNotNull.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The offset from startWriteObj is passed to endWriteObj after the last field, so all
		// field writes fall inside the bracket.
		int off=stream.startWriteObj();
		
		if(completeSets!=null)
		{
			stream.writeLen(completeSets.size());
			
			if(!completeSets.isEmpty())
			{
				int freeVal25=completeSets.getFreeValue();
				
				int[] keys25;
				
				for(int i25=(keys25=completeSets.getKeys()).Length - 1;i25>=0;--i25) //逆序遍历,挺合理吧
				{
					int v25;
					if((v25=keys25[i25])!=freeVal25)
					{
						stream.writeInt(v25);
					}
				}
			}
		}
		else
		{
			nullObjError("completeSets");
		}
		
		if(acceptTasks!=null)
		{
			stream.writeLen(acceptTasks.size());
			
			if(!acceptTasks.isEmpty())
			{
				int freeVal26=acceptTasks.getFreeValue();
				
				int[] keys26;
				int[] values26=acceptTasks.getValues();
				
				for(int i26=(keys26=acceptTasks.getKeys()).Length - 1;i26>=0;--i26) //逆序遍历,挺合理吧
				{
					int k26;
					if((k26=keys26[i26])!=freeVal26)
					{
						int v26=values26[i26];
						stream.writeInt(k26);
						stream.writeInt(v26);
					}
				}
			}
		}
		else
		{
			nullObjError("acceptTasks");
		}
		
		stream.writeInt(curBuildID);
		
		if(buildingMap!=null)
		{
			stream.writeLen(buildingMap.size());
			
			if(!buildingMap.isEmpty())
			{
				int freeVal27=buildingMap.getFreeValue();
				
				int[] keys27;
				BuildingData[] values27=buildingMap.getValues();
				
				for(int i27=(keys27=buildingMap.getKeys()).Length - 1;i27>=0;--i27) //逆序遍历,挺合理吧
				{
					int k27;
					if((k27=keys27[i27])!=freeVal27)
					{
						BuildingData v27=values27[i27];
						stream.writeInt(k27);
						
						// writeDataFullNotNull pairs with readDataFullNotNull in toReadBytesFull.
						if(v27!=null)
							stream.writeDataFullNotNull(v27);
						else
							nullObjError("buildingMapV");
					}
				}
			}
		}
		else
		{
			nullObjError("buildingMap");
		}
		
		if(unlockItemSets!=null)
		{
			stream.writeLen(unlockItemSets.size());
			
			if(!unlockItemSets.isEmpty())
			{
				int freeVal28=unlockItemSets.getFreeValue();
				
				int[] keys28;
				
				for(int i28=(keys28=unlockItemSets.getKeys()).Length - 1;i28>=0;--i28) //逆序遍历,挺合理吧
				{
					int v28;
					if((v28=keys28[i28])!=freeVal28)
					{
						stream.writeInt(v28);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockItemSets");
		}
		
		if(acceptSpecialTaskList!=null)
		{
			stream.writeLen(acceptSpecialTaskList.size());
			
			if(!acceptSpecialTaskList.isEmpty())
			{
				int[] values29=acceptSpecialTaskList.getValues();
				
				for(int i29=0,len29=acceptSpecialTaskList.length();i29<len29;++i29)
				{
					int v29=values29[i29];
					stream.writeInt(v29);
				}
			}
		}
		else
		{
			nullObjError("acceptSpecialTaskList");
		}
		
		if(branchCompleteSets!=null)
		{
			stream.writeLen(branchCompleteSets.size());
			
			if(!branchCompleteSets.isEmpty())
			{
				int freeVal30=branchCompleteSets.getFreeValue();
				
				int[] keys30;
				
				for(int i30=(keys30=branchCompleteSets.getKeys()).Length - 1;i30>=0;--i30) //逆序遍历,挺合理吧
				{
					int v30;
					if((v30=keys30[i30])!=freeVal30)
					{
						stream.writeInt(v30);
					}
				}
			}
		}
		else
		{
			nullObjError("branchCompleteSets");
		}
		
		if(branchAcceptTasks!=null)
		{
			stream.writeLen(branchAcceptTasks.size());
			
			if(!branchAcceptTasks.isEmpty())
			{
				int freeVal31=branchAcceptTasks.getFreeValue();
				
				int[] keys31;
				int[] values31=branchAcceptTasks.getValues();
				
				for(int i31=(keys31=branchAcceptTasks.getKeys()).Length - 1;i31>=0;--i31) //逆序遍历,挺合理吧
				{
					int k31;
					if((k31=keys31[i31])!=freeVal31)
					{
						int v31=values31[i31];
						stream.writeInt(k31);
						stream.writeInt(v31);
					}
				}
			}
		}
		else
		{
			nullObjError("branchAcceptTasks");
		}
		
		// The scalar block is written in the same place as in the simple form.
		stream.writeLong(floorHarvestTime);
		stream.writeLong(heritageAccGold);
		stream.writeInt(harvestCltType);
		stream.writeInt(harvestCltNum);
		stream.writeBoolean(prosperityTransfer);
		
		if(receivedProsperity!=null)
		{
			stream.writeLen(receivedProsperity.size());
			
			if(!receivedProsperity.isEmpty())
			{
				int freeVal32=receivedProsperity.getFreeValue();
				
				int[] keys32;
				
				for(int i32=(keys32=receivedProsperity.getKeys()).Length - 1;i32>=0;--i32) //逆序遍历,挺合理吧
				{
					int v32;
					if((v32=keys32[i32])!=freeVal32)
					{
						stream.writeInt(v32);
					}
				}
			}
		}
		else
		{
			nullObjError("receivedProsperity");
		}
		
		if(chargedProsGift!=null)
		{
			stream.writeLen(chargedProsGift.size());
			
			if(!chargedProsGift.isEmpty())
			{
				int freeVal33=chargedProsGift.getFreeValue();
				
				int[] keys33;
				
				for(int i33=(keys33=chargedProsGift.getKeys()).Length - 1;i33>=0;--i33) //逆序遍历,挺合理吧
				{
					int v33;
					if((v33=keys33[i33])!=freeVal33)
					{
						stream.writeInt(v33);
					}
				}
			}
		}
		else
		{
			nullObjError("chargedProsGift");
		}
		
		stream.writeInt(curProsperityLv);
		
		if(itemLimitTimeDic!=null)
		{
			stream.writeLen(itemLimitTimeDic.size());
			
			if(!itemLimitTimeDic.isEmpty())
			{
				int freeVal34=itemLimitTimeDic.getFreeValue();
				
				int[] keys34;
				long[] values34=itemLimitTimeDic.getValues();
				
				for(int i34=(keys34=itemLimitTimeDic.getKeys()).Length - 1;i34>=0;--i34) //逆序遍历,挺合理吧
				{
					int k34;
					if((k34=keys34[i34])!=freeVal34)
					{
						long v34=values34[i34];
						stream.writeInt(k34);
						stream.writeLong(v34);
					}
				}
			}
		}
		else
		{
			nullObjError("itemLimitTimeDic");
		}
		
		if(receivedStageRewardTask!=null)
		{
			stream.writeLen(receivedStageRewardTask.size());
			
			if(!receivedStageRewardTask.isEmpty())
			{
				int freeVal35=receivedStageRewardTask.getFreeValue();
				
				int[] keys35;
				IntSet[] values35=receivedStageRewardTask.getValues();
				
				for(int i35=(keys35=receivedStageRewardTask.getKeys()).Length - 1;i35>=0;--i35) //逆序遍历,挺合理吧
				{
					int k35;
					if((k35=keys35[i35])!=freeVal35)
					{
						IntSet v35=values35[i35];
						stream.writeInt(k35);
						
						if(v35!=null)
						{
							stream.writeLen(v35.size());
							
							if(!v35.isEmpty())
							{
								int freeVal36=v35.getFreeValue();
								
								int[] keys36;
								
								for(int i36=(keys36=v35.getKeys()).Length - 1;i36>=0;--i36) //逆序遍历,挺合理吧
								{
									int v36;
									if((v36=keys36[i36])!=freeVal36)
									{
										stream.writeInt(v36);
									}
								}
							}
						}
						else
						{
							nullObjError("receivedStageRewardTaskV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("receivedStageRewardTask");
		}
		
		// Closes the object bracket with the offset saved at the start.
		stream.endWriteObj(off);
	}
	
	/// <summary>
	/// Compares the two objects field by field and returns false at the first difference.
	/// Collections must match in null state and size, and then every entry of this object must be
	/// found with the same value in the other. The unchecked cast raises InvalidCastException when
	/// data is not a BuildingPartData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BuildingPartData dataT=(BuildingPartData)data;
		
		if(dataT.completeSets!=null)
		{
			if(completeSets==null)
				return false;
			
			// Equal sizes plus every key of this set being present in the other make the sets
			// equal, so no reverse pass is needed. For example, {3,7} against {7,3} passes, while
			// {3,7} against {3,8} fails once 7 is not found.
			if(completeSets.size()!=dataT.completeSets.size())
				return false;
			
			IntSet _eData=dataT.completeSets;
			
			if(!completeSets.isEmpty())
			{
				int freeVal37=completeSets.getFreeValue();
				
				int[] keys37;
				
				for(int i37=(keys37=completeSets.getKeys()).Length - 1;i37>=0;--i37) //逆序遍历,挺合理吧
				{
					int v37;
					if((v37=keys37[i37])!=freeVal37 && !(_eData.contains(v37)))
					{
						return false;
					}
				}
			}
		}
		else if(completeSets!=null)
		{
			return false;
		}
		
		if(dataT.acceptTasks!=null)
		{
			if(acceptTasks==null)
				return false;
			
			if(acceptTasks.size()!=dataT.acceptTasks.size())
				return false;
			
			IntIntMap _eData=dataT.acceptTasks;
			
			if(!acceptTasks.isEmpty())
			{
				int freeVal38=acceptTasks.getFreeValue();
				
				int[] keys38;
				int[] values38=acceptTasks.getValues();
				
				for(int i38=(keys38=acceptTasks.getKeys()).Length - 1;i38>=0;--i38) //逆序遍历,挺合理吧
				{
					int k38;
					if((k38=keys38[i38])!=freeVal38)
					{
						int v38=values38[i38];
						
						// The contains test covers a key that is absent from the other map even
						// though get's result happens to equal v38.
						if(v38!=_eData.get(k38) || !_eData.contains(k38))
						{
							return false;
						}
					}
				}
			}
		}
		else if(acceptTasks!=null)
		{
			return false;
		}
		
		// Scalars are compared at the same point where they appear in the stream order.
		if(curBuildID!=dataT.curBuildID)
			return false;
		
		if(dataT.buildingMap!=null)
		{
			if(buildingMap==null)
				return false;
			
			if(buildingMap.size()!=dataT.buildingMap.size())
				return false;
			
			IntObjectMap<BuildingData> _eData=dataT.buildingMap;
			
			if(!buildingMap.isEmpty())
			{
				int freeVal39=buildingMap.getFreeValue();
				
				int[] keys39;
				BuildingData[] values39=buildingMap.getValues();
				
				for(int i39=(keys39=buildingMap.getKeys()).Length - 1;i39>=0;--i39) //逆序遍历,挺合理吧
				{
					int k39;
					if((k39=keys39[i39])!=freeVal39)
					{
						BuildingData v39=values39[i39];
						// BuildingData values are compared with dataEquals. Both values null
						// counts as equal, and only one null counts as unequal.
						BuildingData ev39=_eData.get(k39);
						
						if(ev39!=null)
						{
							if(v39 is null)
								return false;
							
							if(!(v39.dataEquals(ev39)))
							{
								return false;
							}
						}
						else if(v39!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(buildingMap!=null)
		{
			return false;
		}
		
		if(dataT.unlockItemSets!=null)
		{
			if(unlockItemSets==null)
				return false;
			
			if(unlockItemSets.size()!=dataT.unlockItemSets.size())
				return false;
			
			IntSet _eData=dataT.unlockItemSets;
			
			if(!unlockItemSets.isEmpty())
			{
				int freeVal40=unlockItemSets.getFreeValue();
				
				int[] keys40;
				
				for(int i40=(keys40=unlockItemSets.getKeys()).Length - 1;i40>=0;--i40) //逆序遍历,挺合理吧
				{
					int v40;
					if((v40=keys40[i40])!=freeVal40 && !(_eData.contains(v40)))
					{
						return false;
					}
				}
			}
		}
		else if(unlockItemSets!=null)
		{
			return false;
		}
		
		if(dataT.acceptSpecialTaskList!=null)
		{
			if(acceptSpecialTaskList==null)
				return false;
			
			// A size check first means the index loop below never reads past the end of the other
			// list.
			if(acceptSpecialTaskList.size()!=dataT.acceptSpecialTaskList.size())
				return false;
			
			IntList _value=acceptSpecialTaskList;
			IntList _eData=dataT.acceptSpecialTaskList;
			
			// The list is compared by position, so [4,9] and [9,4] are unequal, while the sets
			// above ignore order.
			for(int size=_value.size(), i = 0; i < size; ++i)
			{
				int v1=_value.get(i);
				int v2=_eData.get(i);
				
				if(v1!=v2)
				{
					return false;
				}
			}
		}
		else if(acceptSpecialTaskList!=null)
		{
			return false;
		}
		
		if(dataT.branchCompleteSets!=null)
		{
			if(branchCompleteSets==null)
				return false;
			
			if(branchCompleteSets.size()!=dataT.branchCompleteSets.size())
				return false;
			
			IntSet _eData=dataT.branchCompleteSets;
			
			if(!branchCompleteSets.isEmpty())
			{
				int freeVal41=branchCompleteSets.getFreeValue();
				
				int[] keys41;
				
				for(int i41=(keys41=branchCompleteSets.getKeys()).Length - 1;i41>=0;--i41) //逆序遍历,挺合理吧
				{
					int v41;
					if((v41=keys41[i41])!=freeVal41 && !(_eData.contains(v41)))
					{
						return false;
					}
				}
			}
		}
		else if(branchCompleteSets!=null)
		{
			return false;
		}
		
		if(dataT.branchAcceptTasks!=null)
		{
			if(branchAcceptTasks==null)
				return false;
			
			if(branchAcceptTasks.size()!=dataT.branchAcceptTasks.size())
				return false;
			
			IntIntMap _eData=dataT.branchAcceptTasks;
			
			if(!branchAcceptTasks.isEmpty())
			{
				int freeVal42=branchAcceptTasks.getFreeValue();
				
				int[] keys42;
				int[] values42=branchAcceptTasks.getValues();
				
				for(int i42=(keys42=branchAcceptTasks.getKeys()).Length - 1;i42>=0;--i42) //逆序遍历,挺合理吧
				{
					int k42;
					if((k42=keys42[i42])!=freeVal42)
					{
						int v42=values42[i42];
						
						if(v42!=_eData.get(k42) || !_eData.contains(k42))
						{
							return false;
						}
					}
				}
			}
		}
		else if(branchAcceptTasks!=null)
		{
			return false;
		}
		
		// Each scalar must match exactly, and a differing timestamp alone makes the objects
		// unequal.
		if(floorHarvestTime!=dataT.floorHarvestTime)
			return false;
		
		if(heritageAccGold!=dataT.heritageAccGold)
			return false;
		
		if(harvestCltType!=dataT.harvestCltType)
			return false;
		
		if(harvestCltNum!=dataT.harvestCltNum)
			return false;
		
		if(prosperityTransfer!=dataT.prosperityTransfer)
			return false;
		
		if(dataT.receivedProsperity!=null)
		{
			if(receivedProsperity==null)
				return false;
			
			if(receivedProsperity.size()!=dataT.receivedProsperity.size())
				return false;
			
			IntSet _eData=dataT.receivedProsperity;
			
			if(!receivedProsperity.isEmpty())
			{
				int freeVal43=receivedProsperity.getFreeValue();
				
				int[] keys43;
				
				for(int i43=(keys43=receivedProsperity.getKeys()).Length - 1;i43>=0;--i43) //逆序遍历,挺合理吧
				{
					int v43;
					if((v43=keys43[i43])!=freeVal43 && !(_eData.contains(v43)))
					{
						return false;
					}
				}
			}
		}
		else if(receivedProsperity!=null)
		{
			return false;
		}
		
		if(dataT.chargedProsGift!=null)
		{
			if(chargedProsGift==null)
				return false;
			
			if(chargedProsGift.size()!=dataT.chargedProsGift.size())
				return false;
			
			IntSet _eData=dataT.chargedProsGift;
			
			if(!chargedProsGift.isEmpty())
			{
				int freeVal44=chargedProsGift.getFreeValue();
				
				int[] keys44;
				
				for(int i44=(keys44=chargedProsGift.getKeys()).Length - 1;i44>=0;--i44) //逆序遍历,挺合理吧
				{
					int v44;
					if((v44=keys44[i44])!=freeVal44 && !(_eData.contains(v44)))
					{
						return false;
					}
				}
			}
		}
		else if(chargedProsGift!=null)
		{
			return false;
		}
		
		if(curProsperityLv!=dataT.curProsperityLv)
			return false;
		
		if(dataT.itemLimitTimeDic!=null)
		{
			if(itemLimitTimeDic==null)
				return false;
			
			if(itemLimitTimeDic.size()!=dataT.itemLimitTimeDic.size())
				return false;
			
			IntLongMap _eData=dataT.itemLimitTimeDic;
			
			if(!itemLimitTimeDic.isEmpty())
			{
				int freeVal45=itemLimitTimeDic.getFreeValue();
				
				int[] keys45;
				long[] values45=itemLimitTimeDic.getValues();
				
				for(int i45=(keys45=itemLimitTimeDic.getKeys()).Length - 1;i45>=0;--i45) //逆序遍历,挺合理吧
				{
					int k45;
					if((k45=keys45[i45])!=freeVal45)
					{
						long v45=values45[i45];
						
						// The long value and key presence are both checked, as for the int maps.
						if(v45!=_eData.get(k45) || !_eData.contains(k45))
						{
							return false;
						}
					}
				}
			}
		}
		else if(itemLimitTimeDic!=null)
		{
			return false;
		}
		
		if(dataT.receivedStageRewardTask!=null)
		{
			if(receivedStageRewardTask==null)
				return false;
			
			if(receivedStageRewardTask.size()!=dataT.receivedStageRewardTask.size())
				return false;
			
			IntObjectMap<IntSet> _eData=dataT.receivedStageRewardTask;
			
			if(!receivedStageRewardTask.isEmpty())
			{
				int freeVal46=receivedStageRewardTask.getFreeValue();
				
				int[] keys46;
				IntSet[] values46=receivedStageRewardTask.getValues();
				
				for(int i46=(keys46=receivedStageRewardTask.getKeys()).Length - 1;i46>=0;--i46) //逆序遍历,挺合理吧
				{
					int k46;
					if((k46=keys46[i46])!=freeVal46)
					{
						IntSet v46=values46[i46];
						IntSet ev46=_eData.get(k46);
						
						if(ev46!=null)
						{
							// `is null` tests the reference directly. After that, the inner sets
							// are compared like the top-level sets: size first, then membership.
							if(v46 is null)
								return false;
							
							if(v46.size()!=ev46.size())
								return false;
							
							IntSet _e46=ev46;
							
							if(!v46.isEmpty())
							{
								int freeVal47=v46.getFreeValue();
								
								int[] keys47;
								
								for(int i47=(keys47=v46.getKeys()).Length - 1;i47>=0;--i47) //逆序遍历,挺合理吧
								{
									int v47;
									if((v47=keys47[i47])!=freeVal47 && !(_e46.contains(v47)))
									{
										return false;
									}
								}
							}
						}
						else if(v46!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(receivedStageRewardTask!=null)
		{
			return false;
		}
		
		// Returned only when every field has matched.
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("completeSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(completeSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeSets.size());
			writer.sb.Append(')');
			// writeEnter ends the header line, so the left brace starts a line of its own.
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!completeSets.isEmpty())
			{
				int freeVal48=completeSets.getFreeValue();
				
				int[] keys48;
				
				for(int i48=(keys48=completeSets.getKeys()).Length - 1;i48>=0;--i48) //逆序遍历,挺合理吧
				{
					int v48;
					if((v48=keys48[i48])!=freeVal48)
					{
						writer.writeTabs();
						writer.sb.Append(v48);
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null collection prints as its type followed by =null, with no size and no braces.
			writer.sb.Append("=null");
		}
		
		// writeEnter finishes each field's last line before the next field name is written.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("acceptTasks");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		if(acceptTasks!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(acceptTasks.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!acceptTasks.isEmpty())
			{
				int freeVal49=acceptTasks.getFreeValue();
				
				int[] keys49;
				int[] values49=acceptTasks.getValues();
				
				for(int i49=(keys49=acceptTasks.getKeys()).Length - 1;i49>=0;--i49) //逆序遍历,挺合理吧
				{
					int k49;
					if((k49=keys49[i49])!=freeVal49)
					{
						int v49=values49[i49];
						writer.writeTabs();
						writer.sb.Append(k49);
						writer.sb.Append(':');
						// Map entries print as key:value on their own line.
						writer.sb.Append(v49);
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
		writer.sb.Append("curBuildID");
		writer.sb.Append(':');
		writer.sb.Append(curBuildID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("buildingMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BuildingData>");
		
		if(buildingMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(buildingMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!buildingMap.isEmpty())
			{
				int freeVal50=buildingMap.getFreeValue();
				
				int[] keys50;
				BuildingData[] values50=buildingMap.getValues();
				
				for(int i50=(keys50=buildingMap.getKeys()).Length - 1;i50>=0;--i50) //逆序遍历,挺合理吧
				{
					int k50;
					if((k50=keys50[i50])!=freeVal50)
					{
						BuildingData v50=values50[i50];
						writer.writeTabs();
						writer.sb.Append(k50);
						writer.sb.Append(':');
						
						if(v50!=null)
							v50.writeDataString(writer);
						else
							writer.sb.Append("BuildingData=null");
						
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
		writer.sb.Append("unlockItemSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(unlockItemSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(unlockItemSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!unlockItemSets.isEmpty())
			{
				int freeVal51=unlockItemSets.getFreeValue();
				
				int[] keys51;
				
				for(int i51=(keys51=unlockItemSets.getKeys()).Length - 1;i51>=0;--i51) //逆序遍历,挺合理吧
				{
					int v51;
					if((v51=keys51[i51])!=freeVal51)
					{
						writer.writeTabs();
						writer.sb.Append(v51);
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
		writer.sb.Append("acceptSpecialTaskList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(acceptSpecialTaskList!=null)
		{
			IntList list1=acceptSpecialTaskList;
			
			int len1=list1.size();
			writer.sb.Append('(');
			writer.sb.Append(len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// List lines print as index:value, such as 0:12, while set lines show only the value.
			for(int i52=0;i52<len1;++i52)
			{
				int v52=list1.get(i52);
				writer.writeTabs();
				writer.sb.Append(i52);
				writer.sb.Append(':');
				writer.sb.Append(v52);
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("branchCompleteSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(branchCompleteSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(branchCompleteSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!branchCompleteSets.isEmpty())
			{
				int freeVal53=branchCompleteSets.getFreeValue();
				
				int[] keys53;
				
				for(int i53=(keys53=branchCompleteSets.getKeys()).Length - 1;i53>=0;--i53) //逆序遍历,挺合理吧
				{
					int v53;
					if((v53=keys53[i53])!=freeVal53)
					{
						writer.writeTabs();
						writer.sb.Append(v53);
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
		writer.sb.Append("branchAcceptTasks");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		if(branchAcceptTasks!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(branchAcceptTasks.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!branchAcceptTasks.isEmpty())
			{
				int freeVal54=branchAcceptTasks.getFreeValue();
				
				int[] keys54;
				int[] values54=branchAcceptTasks.getValues();
				
				for(int i54=(keys54=branchAcceptTasks.getKeys()).Length - 1;i54>=0;--i54) //逆序遍历,挺合理吧
				{
					int k54;
					if((k54=keys54[i54])!=freeVal54)
					{
						int v54=values54[i54];
						writer.writeTabs();
						writer.sb.Append(k54);
						writer.sb.Append(':');
						writer.sb.Append(v54);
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
		writer.sb.Append("floorHarvestTime");
		writer.sb.Append(':');
		writer.sb.Append(floorHarvestTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("heritageAccGold");
		writer.sb.Append(':');
		writer.sb.Append(heritageAccGold);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("harvestCltType");
		writer.sb.Append(':');
		writer.sb.Append(harvestCltType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("harvestCltNum");
		writer.sb.Append(':');
		writer.sb.Append(harvestCltNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("prosperityTransfer");
		writer.sb.Append(':');
		// The bool is appended through StringBuilder's Append overload for bool.
		writer.sb.Append(prosperityTransfer);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("receivedProsperity");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(receivedProsperity!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receivedProsperity.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!receivedProsperity.isEmpty())
			{
				int freeVal55=receivedProsperity.getFreeValue();
				
				int[] keys55;
				
				for(int i55=(keys55=receivedProsperity.getKeys()).Length - 1;i55>=0;--i55) //逆序遍历,挺合理吧
				{
					int v55;
					if((v55=keys55[i55])!=freeVal55)
					{
						writer.writeTabs();
						writer.sb.Append(v55);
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
		writer.sb.Append("chargedProsGift");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(chargedProsGift!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(chargedProsGift.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!chargedProsGift.isEmpty())
			{
				int freeVal56=chargedProsGift.getFreeValue();
				
				int[] keys56;
				
				for(int i56=(keys56=chargedProsGift.getKeys()).Length - 1;i56>=0;--i56) //逆序遍历,挺合理吧
				{
					int v56;
					if((v56=keys56[i56])!=freeVal56)
					{
						writer.writeTabs();
						writer.sb.Append(v56);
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
		writer.sb.Append("curProsperityLv");
		writer.sb.Append(':');
		writer.sb.Append(curProsperityLv);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("itemLimitTimeDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,long>");
		
		if(itemLimitTimeDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(itemLimitTimeDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!itemLimitTimeDic.isEmpty())
			{
				int freeVal57=itemLimitTimeDic.getFreeValue();
				
				int[] keys57;
				long[] values57=itemLimitTimeDic.getValues();
				
				for(int i57=(keys57=itemLimitTimeDic.getKeys()).Length - 1;i57>=0;--i57) //逆序遍历,挺合理吧
				{
					int k57;
					if((k57=keys57[i57])!=freeVal57)
					{
						long v57=values57[i57];
						writer.writeTabs();
						writer.sb.Append(k57);
						writer.sb.Append(':');
						writer.sb.Append(v57);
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
		writer.sb.Append("receivedStageRewardTask");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntSet>");
		
		if(receivedStageRewardTask!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receivedStageRewardTask.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!receivedStageRewardTask.isEmpty())
			{
				int freeVal58=receivedStageRewardTask.getFreeValue();
				
				int[] keys58;
				IntSet[] values58=receivedStageRewardTask.getValues();
				
				for(int i58=(keys58=receivedStageRewardTask.getKeys()).Length - 1;i58>=0;--i58) //逆序遍历,挺合理吧
				{
					int k58;
					if((k58=keys58[i58])!=freeVal58)
					{
						IntSet v58=values58[i58];
						writer.writeTabs();
						writer.sb.Append(k58);
						writer.sb.Append(':');
						// Each nested set repeats the Set<int>(size) header and brace block under
						// its key.
						writer.sb.Append("Set<int>");
						
						if(v58!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(v58.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							if(!v58.isEmpty())
							{
								int freeVal59=v58.getFreeValue();
								
								int[] keys59;
								
								for(int i59=(keys59=v58.getKeys()).Length - 1;i59>=0;--i59) //逆序遍历,挺合理吧
								{
									int v59;
									if((v59=keys59[i59])!=freeVal59)
									{
										writer.writeTabs();
										writer.sb.Append(v59);
										writer.writeEnter();
									}
								}
							}
							
							writer.writeRightBrace();
						}
						else
						{
							// A null inner set prints as Set<int>=null after its key.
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
		
		// The final writeEnter ends the last field's line.
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives every collection field a new empty instance, so the writers, which report null
	/// collections through nullObjError, have something to write. Scalar fields are left unchanged.
	/// </summary>
	public override void initDefault()
	{
		completeSets=new IntSet();
		acceptTasks=new IntIntMap();
		buildingMap=new IntObjectMap<BuildingData>();
		unlockItemSets=new IntSet();
		acceptSpecialTaskList=new IntList();
		branchCompleteSets=new IntSet();
		branchAcceptTasks=new IntIntMap();
		receivedProsperity=new IntSet();
		chargedProsGift=new IntSet();
		itemLimitTimeDic=new IntLongMap();
		receivedStageRewardTask=new IntObjectMap<IntSet>();
	}
	
	/// <summary>
	/// Adds nothing beyond the base behavior.
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();
	}
	
	/// <summary>
	/// Sets the scalars to zero and false and drops every collection reference, leaving the object
	/// with no collections, as right after construction. Afterwards the readers and toCopy allocate
	/// fresh collections, because they reuse only non-null ones, while writing needs initDefault or
	/// a read first.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		curBuildID=0;
		floorHarvestTime=0L;
		heritageAccGold=0L;
		harvestCltType=0;
		harvestCltNum=0;
		prosperityTransfer=false;
		curProsperityLv=0;
		
		// Collections are dropped by nulling the fields, not cleared. Another object that shares
		// them, for example after toShadowCopy, keeps their contents.
		completeSets=null;
		acceptTasks=null;
		buildingMap=null;
		unlockItemSets=null;
		acceptSpecialTaskList=null;
		branchCompleteSets=null;
		branchAcceptTasks=null;
		receivedProsperity=null;
		chargedProsGift=null;
		itemLimitTimeDic=null;
		receivedStageRewardTask=null;
	}
}
