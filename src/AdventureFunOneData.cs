/*
 * Holds the state of an adventure activity: five int counters (energy, level, level count,
 * difficulty order index, score), several int sets, an int list, an int-to-int map, an int-to-bool
 * map and two maps of nested achievement records. It implements the BaseData hooks that move this
 * state between memory, two binary layouts and a readable text dump. The full layout brackets the
 * record with startReadObj/endReadObj and checks the type of nested records; the simple layout
 * writes the same fields without that bracket. All four readers and writers visit the fifteen
 * fields in one fixed order that differs from the declaration order, so a field added to one must
 * be added at the same position in all four. toShadowCopy shares collection references, toCopy
 * rebuilds them and clones nested records, toDataEquals compares field by field, and initDefault
 * and toRelease allocate and drop the collections.
 */
using ShineEngine;

public class AdventureFunOneData:BaseData
{
    /** 体力 */
    public int energy;
    
    /** 收集的道具 */
    public IntSet collectionItemSet;
    
    /** 冒险道具组 */
    public IntIntMap adventureItemMap;

    /** 难度类型排序字段 */
    public int difficultyTypeOrderIndex;
    
    /** 总关卡数 */
    public int completeLevelLevelNum;

    /** 当前关数 */
    public int levelLevel;

    /** 已经完成的主线任务 */
    public IntSet completeTaskSet;

    /** 所有已经接收的主线任务 */
    public IntList acceptTaskList;

    /** 当前积分 */
    public int score;
    
    /** 已经领取的积分奖励 */
    public IntSet scoreRewardIndexSet;
    
    /** 已领取的任务奖励 */
    public IntSet taskRewardIndexSet;

    /** 所有进行中的每日任务数据 */
    public IntObjectMap<AchievementSaveData> runningDailyTaskDatas;
    
    /** 已经完成的每日任务 */
    public IntObjectMap<AchievementCompleteData> completeDailyTaskIDMap;
    
    /** 直接显示存在的道具（如背包物品） */
    public IntSet autoFindItemSet;
    
    /** 每个期数的完成情况 */
    public IntBooleanMap completionOfEachIssueMap;
    
    /// <summary>
    /// Type id for this record; the constructor copies it into the inherited _dataID field, so
    /// every instance of this class reports the same id whichever path created it.
    /// </summary>
    public const int dataID=6280;
    
	/** 构造组(getClassName getDataClass)_(为了缩短长度) */
	public AdventureFunOneData()
	{
		// No collections are allocated here, so they all start null; call initDefault or one of
		// the read methods before writing, otherwise each writer reports every collection through
		// nullObjError.
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns a fixed literal that matches the class name; renaming the class does not update this
	/// string, so the two must be kept in step by hand.
	/// </summary>
	public override string getDataClassName()
	{
		return "AdventureFunOneData";
	}
	
	/// <summary>
	/// Rebuilds every field from the stream in the wire order shared with toWriteBytesFull:
	/// adventureItemMap, collectionItemSet, energy, acceptTaskList, completeTaskSet, levelLevel,
	/// completeLevelLevelNum, difficultyTypeOrderIndex, score, scoreRewardIndexSet,
	/// taskRewardIndexSet, runningDailyTaskDatas, completeDailyTaskIDMap, autoFindItemSet and
	/// completionOfEachIssueMap. Each collection is read as a length followed by that many entries.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is passed to endReadObj after the last field, so the two calls
		// bracket the whole record; the simple reader has no such bracket.
		int _off1=stream.startReadObj();
		
		int len;
		// readLen gives the number of entries that follow for this map; every collection below
		// uses the same pattern of a count, then that many entries.
		len=stream.readLen();
		// An existing map is emptied and reused instead of replaced, so any other holder of the
		// same reference sees the reloaded contents. A null field, as after the constructor or
		// toRelease, gets a new map presized to len.
		if(adventureItemMap!=null)
		{
			adventureItemMap.clear();
			adventureItemMap.ensureCapacity(len);
		}
		else
		{
			adventureItemMap=new IntIntMap(len);
		}
		
		// Local alias of the field, used only by the loop below.
		IntIntMap adventureItemMapT=adventureItemMap;
		
		// The loop counts down only so that it runs len times; entries are still consumed in
		// stream order, a key int then a value int. With len 0 the body never runs and the map
		// stays empty.
		for(int _i1=len-1;_i1>=0;--_i1)
		{
			int k;
			int v;
			k=stream.readInt();
			v=stream.readInt();
			
			adventureItemMapT.put(k,v);
		}
		
		len=stream.readLen();
		// Sets are allocated without a size hint, unlike the maps, but a reused set still has its
		// capacity raised to len before the values are added.
		if(collectionItemSet!=null)
		{
			collectionItemSet.clear();
			collectionItemSet.ensureCapacity(len);
		}
		else
		{
			collectionItemSet=new IntSet();
		}
		
		IntSet collectionItemSetT=collectionItemSet;
		
		// One int per entry, added in the order they arrive; whatever the set's add does with a
		// repeated value decides the final size.
		for(int _i2=len-1;_i2>=0;--_i2)
		{
			int _v2;
			_v2=stream.readInt();
			
			collectionItemSetT.add(_v2);
		}
		
		// energy sits on the wire between collectionItemSet and acceptTaskList; moving this read
		// without moving the matching write shifts every later field and corrupts the rest of the
		// record.
		energy=stream.readInt();
		
		len=stream.readLen();
		// The list is cleared and reused, or allocated, in the same way as the sets.
		if(acceptTaskList!=null)
		{
			acceptTaskList.clear();
			acceptTaskList.ensureCapacity(len);
		}
		else
		{
			acceptTaskList=new IntList();
		}
		
		IntList acceptTaskListT=acceptTaskList;
		
		// Values are appended in stream order, and the writer emits the list from index 0 upward,
		// so list order survives a round trip, unlike the slot order of the sets and maps.
		for(int _i3=len-1;_i3>=0;--_i3)
		{
			int _v3;
			_v3=stream.readInt();
			
			acceptTaskListT.add(_v3);
		}
		
		len=stream.readLen();
		// completeTaskSet follows the list and uses the same clear-or-allocate then add pattern as
		// collectionItemSet.
		if(completeTaskSet!=null)
		{
			completeTaskSet.clear();
			completeTaskSet.ensureCapacity(len);
		}
		else
		{
			completeTaskSet=new IntSet();
		}
		
		IntSet completeTaskSetT=completeTaskSet;
		
		for(int _i4=len-1;_i4>=0;--_i4)
		{
			int _v4;
			_v4=stream.readInt();
			
			completeTaskSetT.add(_v4);
		}
		
		// Four plain ints follow in this fixed order: levelLevel, completeLevelLevelNum,
		// difficultyTypeOrderIndex, score; they have no length prefix.
		levelLevel=stream.readInt();
		
		completeLevelLevelNum=stream.readInt();
		
		difficultyTypeOrderIndex=stream.readInt();
		
		score=stream.readInt();
		
		len=stream.readLen();
		// scoreRewardIndexSet, then taskRewardIndexSet below, are read with the same pattern as
		// the other int sets.
		if(scoreRewardIndexSet!=null)
		{
			scoreRewardIndexSet.clear();
			scoreRewardIndexSet.ensureCapacity(len);
		}
		else
		{
			scoreRewardIndexSet=new IntSet();
		}
		
		IntSet scoreRewardIndexSetT=scoreRewardIndexSet;
		
		for(int _i5=len-1;_i5>=0;--_i5)
		{
			int _v5;
			_v5=stream.readInt();
			
			scoreRewardIndexSetT.add(_v5);
		}
		
		len=stream.readLen();
		if(taskRewardIndexSet!=null)
		{
			taskRewardIndexSet.clear();
			taskRewardIndexSet.ensureCapacity(len);
		}
		else
		{
			taskRewardIndexSet=new IntSet();
		}
		
		IntSet taskRewardIndexSetT=taskRewardIndexSet;
		
		for(int _i6=len-1;_i6>=0;--_i6)
		{
			int _v6;
			_v6=stream.readInt();
			
			taskRewardIndexSetT.add(_v6);
		}
		
		// The two daily-task maps hold nested records: each entry is an int key followed by one
		// complete serialized object.
		len=stream.readLen();
		if(runningDailyTaskDatas!=null)
		{
			runningDailyTaskDatas.clear();
			runningDailyTaskDatas.ensureCapacity(len);
		}
		else
		{
			runningDailyTaskDatas=new IntObjectMap<AchievementSaveData>(len);
		}
		
		IntObjectMap<AchievementSaveData> runningDailyTaskDatasT=runningDailyTaskDatas;
		
		for(int _i7=len-1;_i7>=0;--_i7)
		{
			int k;
			AchievementSaveData v;
			k=stream.readInt();
			
			{
				// readDataFullNotNull returns a BaseData whose concrete type comes from the
				// stream, so the code below checks it before storing it as an AchievementSaveData.
				BaseData _data=stream.readDataFullNotNull();
				
				// A null result is kept as a null value under its key instead of being skipped, so
				// the entry count still matches len.
				if(_data!=null)
				{
					// Common case: the decoded object already is an AchievementSaveData, or a
					// subclass, and is stored directly.
					if(_data is AchievementSaveData)
					{
						v=(AchievementSaveData)_data;
					}
					else
					{
						// Otherwise a new AchievementSaveData is created. IsAssignableFrom is
						// called on the decoded type, so the check passes when that type is a base
						// class of AchievementSaveData; shadowCopy then moves the decoded object's
						// fields onto the new instance. Any type outside that chain is reported
						// through throwTypeReadError.
						v=new AchievementSaveData();
						
						if(!(_data.GetType().IsAssignableFrom(typeof(AchievementSaveData))))
						{
							stream.throwTypeReadError(typeof(AchievementSaveData),_data.GetType());
						}
						
						v.shadowCopy(_data);
					}
				}
				else
				{
					v=null;
				}
			}
			
			// The record, or null, is stored under the key read just before it.
			runningDailyTaskDatasT.put(k,v);
		}
		
		len=stream.readLen();
		// Same layout as runningDailyTaskDatas, but the values are AchievementCompleteData
		// records.
		if(completeDailyTaskIDMap!=null)
		{
			completeDailyTaskIDMap.clear();
			completeDailyTaskIDMap.ensureCapacity(len);
		}
		else
		{
			completeDailyTaskIDMap=new IntObjectMap<AchievementCompleteData>(len);
		}
		
		IntObjectMap<AchievementCompleteData> completeDailyTaskIDMapT=completeDailyTaskIDMap;
		
		for(int _i8=len-1;_i8>=0;--_i8)
		{
			int k;
			AchievementCompleteData v;
			k=stream.readInt();
			
			{
				// Same type handling as above: the record is stored directly when its type
				// matches, wrapped through shadowCopy when its type is a base class of
				// AchievementCompleteData, and reported otherwise.
				BaseData _data=stream.readDataFullNotNull();
				
				if(_data!=null)
				{
					if(_data is AchievementCompleteData)
					{
						v=(AchievementCompleteData)_data;
					}
					else
					{
						v=new AchievementCompleteData();
						
						if(!(_data.GetType().IsAssignableFrom(typeof(AchievementCompleteData))))
						{
							stream.throwTypeReadError(typeof(AchievementCompleteData),_data.GetType());
						}
						
						v.shadowCopy(_data);
					}
				}
				else
				{
					v=null;
				}
			}
			
			// The key/record pair is stored; a null record is stored as null.
			completeDailyTaskIDMapT.put(k,v);
		}
		
		len=stream.readLen();
		// autoFindItemSet is read with the same pattern as the other int sets.
		if(autoFindItemSet!=null)
		{
			autoFindItemSet.clear();
			autoFindItemSet.ensureCapacity(len);
		}
		else
		{
			autoFindItemSet=new IntSet();
		}
		
		IntSet autoFindItemSetT=autoFindItemSet;
		
		for(int _i9=len-1;_i9>=0;--_i9)
		{
			int _v9;
			_v9=stream.readInt();
			
			autoFindItemSetT.add(_v9);
		}
		
		len=stream.readLen();
		// Last field of the record: each entry is an int key followed by a boolean value.
		if(completionOfEachIssueMap!=null)
		{
			completionOfEachIssueMap.clear();
			completionOfEachIssueMap.ensureCapacity(len);
		}
		else
		{
			completionOfEachIssueMap=new IntBooleanMap(len);
		}
		
		IntBooleanMap completionOfEachIssueMapT=completionOfEachIssueMap;
		
		for(int _i10=len-1;_i10>=0;--_i10)
		{
			int k;
			bool v;
			k=stream.readInt();
			
			v=stream.readBoolean();
			
			completionOfEachIssueMapT.put(k,v);
		}
		
		// Closes the bracket opened with _off1; it must come after the final field read.
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Mirror of toReadBytesFull: writes the same fifteen fields in the same order between
	/// startWriteObj and endWriteObj, and writes nested records with writeDataFullNotNull so that
	/// the full reader can decode them.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		if(adventureItemMap!=null)
		{
			// The count comes from size(), while the loop below walks raw storage slots; the
			// reader expects exactly size() pairs, so the number of slots that do not hold the
			// free marker must equal size().
			stream.writeLen(adventureItemMap.size());
			
			if(!adventureItemMap.isEmpty())
			{
				// getFreeValue returns the marker that fills unused key slots, and those slots are
				// skipped. Example: keys [free, 4, free, 9] with values [_, 1, _, 2] and size 2
				// write the count 2, then 9,2 and then 4,1, because the scan runs from the last
				// slot down to the first.
				int _freeMark=adventureItemMap.getFreeValue();
				int[] _keys=adventureItemMap.getKeys();
				int[] _values=adventureItemMap.getValues();
				
				for(int _i1=_keys.Length-1;_i1>=0;--_i1)
				{
					int _k1=_keys[_i1];
					
					if(_k1!=_freeMark)
					{
						int v=_values[_i1];
						
						stream.writeInt(_k1);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			// With a null map no count is written for this field at all, and the null is reported
			// through nullObjError.
			nullObjError("adventureItemMap");
		}
		if(collectionItemSet!=null)
		{
			// Same slot scan as the map, but only the key ints are written, in reverse slot order
			// rather than insertion order.
			stream.writeLen(collectionItemSet.size());
			
			if(!collectionItemSet.isEmpty())
			{
				int _freeMark=collectionItemSet.getFreeValue();
				int[] _keys=collectionItemSet.getKeys();
				int _v1;
				
				for(int _i2=_keys.Length-1;_i2>=0;--_i2)
				{
					_v1=_keys[_i2];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("collectionItemSet");
		}
		// Written at the same position the reader expects, between collectionItemSet and
		// acceptTaskList.
		stream.writeInt(energy);
		if(acceptTaskList!=null)
		{
			// The count comes from size(), and the loop below stops at length() rather than at the
			// array's Length; it runs from index 0 upward so that the wire order matches list
			// order.
			stream.writeLen(acceptTaskList.size());
			
			if(!acceptTaskList.isEmpty())
			{
				int[] _values=acceptTaskList.getValues();
				int _v1;
				
				for(int _i3=0,_len=acceptTaskList.length();_i3<_len;++_i3)
				{
					_v1=_values[_i3];
					
					stream.writeInt(_v1);
				}
			}
		}
		else
		{
			nullObjError("acceptTaskList");
		}
		if(completeTaskSet!=null)
		{
			// completeTaskSet uses the same free-marker slot scan as collectionItemSet.
			stream.writeLen(completeTaskSet.size());
			
			if(!completeTaskSet.isEmpty())
			{
				int _freeMark=completeTaskSet.getFreeValue();
				int[] _keys=completeTaskSet.getKeys();
				int _v1;
				
				for(int _i4=_keys.Length-1;_i4>=0;--_i4)
				{
					_v1=_keys[_i4];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("completeTaskSet");
		}
		// The four plain ints, in the order the readers consume them.
		stream.writeInt(levelLevel);
		
		stream.writeInt(completeLevelLevelNum);
		
		stream.writeInt(difficultyTypeOrderIndex);
		
		stream.writeInt(score);
		if(scoreRewardIndexSet!=null)
		{
			// scoreRewardIndexSet and taskRewardIndexSet below use the same set layout: the count
			// from size(), then each live slot value.
			stream.writeLen(scoreRewardIndexSet.size());
			
			if(!scoreRewardIndexSet.isEmpty())
			{
				int _freeMark=scoreRewardIndexSet.getFreeValue();
				int[] _keys=scoreRewardIndexSet.getKeys();
				int _v1;
				
				for(int _i5=_keys.Length-1;_i5>=0;--_i5)
				{
					_v1=_keys[_i5];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("scoreRewardIndexSet");
		}
		if(taskRewardIndexSet!=null)
		{
			stream.writeLen(taskRewardIndexSet.size());
			
			if(!taskRewardIndexSet.isEmpty())
			{
				int _freeMark=taskRewardIndexSet.getFreeValue();
				int[] _keys=taskRewardIndexSet.getKeys();
				int _v1;
				
				for(int _i6=_keys.Length-1;_i6>=0;--_i6)
				{
					_v1=_keys[_i6];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("taskRewardIndexSet");
		}
		if(runningDailyTaskDatas!=null)
		{
			// Each live slot writes its int key, then the record in full form.
			stream.writeLen(runningDailyTaskDatas.size());
			
			if(!runningDailyTaskDatas.isEmpty())
			{
				int _freeMark=runningDailyTaskDatas.getFreeValue();
				int[] _keys=runningDailyTaskDatas.getKeys();
				AchievementSaveData[] _values=runningDailyTaskDatas.getValues();
				
				for(int _i7=_keys.Length-1;_i7>=0;--_i7)
				{
					int _k1=_keys[_i7];
					
					if(_k1!=_freeMark)
					{
						AchievementSaveData v=_values[_i7];
						
						stream.writeInt(_k1);
						// With a null record the key is still written but no record follows it;
						// the null is reported through nullObjError under the field name with a V
						// suffix.
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("runningDailyTaskDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDailyTaskDatas");
		}
		if(completeDailyTaskIDMap!=null)
		{
			// Same handling as runningDailyTaskDatas, for AchievementCompleteData records.
			stream.writeLen(completeDailyTaskIDMap.size());
			
			if(!completeDailyTaskIDMap.isEmpty())
			{
				int _freeMark=completeDailyTaskIDMap.getFreeValue();
				int[] _keys=completeDailyTaskIDMap.getKeys();
				AchievementCompleteData[] _values=completeDailyTaskIDMap.getValues();
				
				for(int _i8=_keys.Length-1;_i8>=0;--_i8)
				{
					int _k1=_keys[_i8];
					
					if(_k1!=_freeMark)
					{
						AchievementCompleteData v=_values[_i8];
						
						stream.writeInt(_k1);
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("completeDailyTaskIDMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("completeDailyTaskIDMap");
		}
		if(autoFindItemSet!=null)
		{
			// autoFindItemSet uses the same set layout as the other int sets.
			stream.writeLen(autoFindItemSet.size());
			
			if(!autoFindItemSet.isEmpty())
			{
				int _freeMark=autoFindItemSet.getFreeValue();
				int[] _keys=autoFindItemSet.getKeys();
				int _v1;
				
				for(int _i9=_keys.Length-1;_i9>=0;--_i9)
				{
					_v1=_keys[_i9];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("autoFindItemSet");
		}
		if(completionOfEachIssueMap!=null)
		{
			// Each live slot writes an int key followed by a boolean, matching readBoolean on the
			// reading side.
			stream.writeLen(completionOfEachIssueMap.size());
			
			if(!completionOfEachIssueMap.isEmpty())
			{
				int _freeMark=completionOfEachIssueMap.getFreeValue();
				int[] _keys=completionOfEachIssueMap.getKeys();
				bool[] _values=completionOfEachIssueMap.getValues();
				
				for(int _i10=_keys.Length-1;_i10>=0;--_i10)
				{
					int _k1=_keys[_i10];
					
					if(_k1!=_freeMark)
					{
						bool v=_values[_i10];
						
						stream.writeInt(_k1);
						stream.writeBoolean(v);
					}
				}
			}
		}
		else
		{
			nullObjError("completionOfEachIssueMap");
		}
		// Closes the object opened by startWriteObj with the offset it returned.
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Reads the layout produced by toWriteBytesSimple: the same fields in the same order, with the
	/// same clear-or-allocate reuse of collections, but with no startReadObj/endReadObj bracket and
	/// with nested records read by readDataSimpleNotNull. Bytes from the full writer must not be
	/// read here, since the two layouts differ in exactly these respects.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		int len;
		len=stream.readLen();
		if(adventureItemMap!=null)
		{
			adventureItemMap.clear();
			adventureItemMap.ensureCapacity(len);
		}
		else
		{
			adventureItemMap=new IntIntMap(len);
		}
		
		IntIntMap adventureItemMapT=adventureItemMap;
		
		for(int _i1=len-1;_i1>=0;--_i1)
		{
			int k;
			int v;
			k=stream.readInt();
			v=stream.readInt();
			
			adventureItemMapT.put(k,v);
		}
		
		len=stream.readLen();
		if(collectionItemSet!=null)
		{
			collectionItemSet.clear();
			collectionItemSet.ensureCapacity(len);
		}
		else
		{
			collectionItemSet=new IntSet();
		}
		
		IntSet collectionItemSetT=collectionItemSet;
		
		for(int _i2=len-1;_i2>=0;--_i2)
		{
			int _v2;
			_v2=stream.readInt();
			
			collectionItemSetT.add(_v2);
		}
		
		// Same position for energy as in the full layout.
		energy=stream.readInt();
		
		len=stream.readLen();
		if(acceptTaskList!=null)
		{
			acceptTaskList.clear();
			acceptTaskList.ensureCapacity(len);
		}
		else
		{
			acceptTaskList=new IntList();
		}
		
		IntList acceptTaskListT=acceptTaskList;
		
		for(int _i3=len-1;_i3>=0;--_i3)
		{
			int _v3;
			_v3=stream.readInt();
			
			acceptTaskListT.add(_v3);
		}
		
		len=stream.readLen();
		if(completeTaskSet!=null)
		{
			completeTaskSet.clear();
			completeTaskSet.ensureCapacity(len);
		}
		else
		{
			completeTaskSet=new IntSet();
		}
		
		IntSet completeTaskSetT=completeTaskSet;
		
		for(int _i4=len-1;_i4>=0;--_i4)
		{
			int _v4;
			_v4=stream.readInt();
			
			completeTaskSetT.add(_v4);
		}
		
		// The four plain ints, in the same order as in the full reader.
		levelLevel=stream.readInt();
		
		completeLevelLevelNum=stream.readInt();
		
		difficultyTypeOrderIndex=stream.readInt();
		
		score=stream.readInt();
		
		len=stream.readLen();
		if(scoreRewardIndexSet!=null)
		{
			scoreRewardIndexSet.clear();
			scoreRewardIndexSet.ensureCapacity(len);
		}
		else
		{
			scoreRewardIndexSet=new IntSet();
		}
		
		IntSet scoreRewardIndexSetT=scoreRewardIndexSet;
		
		for(int _i5=len-1;_i5>=0;--_i5)
		{
			int _v5;
			_v5=stream.readInt();
			
			scoreRewardIndexSetT.add(_v5);
		}
		
		len=stream.readLen();
		if(taskRewardIndexSet!=null)
		{
			taskRewardIndexSet.clear();
			taskRewardIndexSet.ensureCapacity(len);
		}
		else
		{
			taskRewardIndexSet=new IntSet();
		}
		
		IntSet taskRewardIndexSetT=taskRewardIndexSet;
		
		for(int _i6=len-1;_i6>=0;--_i6)
		{
			int _v6;
			_v6=stream.readInt();
			
			taskRewardIndexSetT.add(_v6);
		}
		
		len=stream.readLen();
		if(runningDailyTaskDatas!=null)
		{
			runningDailyTaskDatas.clear();
			runningDailyTaskDatas.ensureCapacity(len);
		}
		else
		{
			runningDailyTaskDatas=new IntObjectMap<AchievementSaveData>(len);
		}
		
		IntObjectMap<AchievementSaveData> runningDailyTaskDatasT=runningDailyTaskDatas;
		
		for(int _i7=len-1;_i7>=0;--_i7)
		{
			int k;
			AchievementSaveData v;
			k=stream.readInt();
			
			// The result is cast directly, with none of the base-class wrapping done in the full
			// reader: a null result stays null, and an object of any other type makes the cast
			// throw InvalidCastException.
			v=(AchievementSaveData)stream.readDataSimpleNotNull();
			
			runningDailyTaskDatasT.put(k,v);
		}
		
		len=stream.readLen();
		if(completeDailyTaskIDMap!=null)
		{
			completeDailyTaskIDMap.clear();
			completeDailyTaskIDMap.ensureCapacity(len);
		}
		else
		{
			completeDailyTaskIDMap=new IntObjectMap<AchievementCompleteData>(len);
		}
		
		IntObjectMap<AchievementCompleteData> completeDailyTaskIDMapT=completeDailyTaskIDMap;
		
		for(int _i8=len-1;_i8>=0;--_i8)
		{
			int k;
			AchievementCompleteData v;
			k=stream.readInt();
			
			// Same direct cast for AchievementCompleteData records.
			v=(AchievementCompleteData)stream.readDataSimpleNotNull();
			
			completeDailyTaskIDMapT.put(k,v);
		}
		
		len=stream.readLen();
		if(autoFindItemSet!=null)
		{
			autoFindItemSet.clear();
			autoFindItemSet.ensureCapacity(len);
		}
		else
		{
			autoFindItemSet=new IntSet();
		}
		
		IntSet autoFindItemSetT=autoFindItemSet;
		
		for(int _i9=len-1;_i9>=0;--_i9)
		{
			int _v9;
			_v9=stream.readInt();
			
			autoFindItemSetT.add(_v9);
		}
		
		len=stream.readLen();
		if(completionOfEachIssueMap!=null)
		{
			completionOfEachIssueMap.clear();
			completionOfEachIssueMap.ensureCapacity(len);
		}
		else
		{
			completionOfEachIssueMap=new IntBooleanMap(len);
		}
		
		IntBooleanMap completionOfEachIssueMapT=completionOfEachIssueMap;
		
		for(int _i10=len-1;_i10>=0;--_i10)
		{
			int k;
			bool v;
			k=stream.readInt();
			
			// Last field again; the simple layout has no closing call after it.
			v=stream.readBoolean();
			
			completionOfEachIssueMapT.put(k,v);
		}
		
	}
	
	/// <summary>
	/// Writes the layout toReadBytesSimple expects: identical to toWriteBytesFull except that there
	/// is no object bracket and nested records use the simple form.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(adventureItemMap!=null)
		{
			stream.writeLen(adventureItemMap.size());
			
			if(!adventureItemMap.isEmpty())
			{
				int _freeMark=adventureItemMap.getFreeValue();
				int[] _keys=adventureItemMap.getKeys();
				int[] _values=adventureItemMap.getValues();
				
				for(int _i1=_keys.Length-1;_i1>=0;--_i1)
				{
					int _k1=_keys[_i1];
					
					if(_k1!=_freeMark)
					{
						int v=_values[_i1];
						
						stream.writeInt(_k1);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("adventureItemMap");
		}
		if(collectionItemSet!=null)
		{
			stream.writeLen(collectionItemSet.size());
			
			if(!collectionItemSet.isEmpty())
			{
				int _freeMark=collectionItemSet.getFreeValue();
				int[] _keys=collectionItemSet.getKeys();
				int _v1;
				
				for(int _i2=_keys.Length-1;_i2>=0;--_i2)
				{
					_v1=_keys[_i2];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("collectionItemSet");
		}
		stream.writeInt(energy);
		if(acceptTaskList!=null)
		{
			stream.writeLen(acceptTaskList.size());
			
			if(!acceptTaskList.isEmpty())
			{
				int[] _values=acceptTaskList.getValues();
				int _v1;
				
				for(int _i3=0,_len=acceptTaskList.length();_i3<_len;++_i3)
				{
					_v1=_values[_i3];
					
					stream.writeInt(_v1);
				}
			}
		}
		else
		{
			nullObjError("acceptTaskList");
		}
		if(completeTaskSet!=null)
		{
			stream.writeLen(completeTaskSet.size());
			
			if(!completeTaskSet.isEmpty())
			{
				int _freeMark=completeTaskSet.getFreeValue();
				int[] _keys=completeTaskSet.getKeys();
				int _v1;
				
				for(int _i4=_keys.Length-1;_i4>=0;--_i4)
				{
					_v1=_keys[_i4];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("completeTaskSet");
		}
		stream.writeInt(levelLevel);
		
		stream.writeInt(completeLevelLevelNum);
		
		stream.writeInt(difficultyTypeOrderIndex);
		
		stream.writeInt(score);
		if(scoreRewardIndexSet!=null)
		{
			stream.writeLen(scoreRewardIndexSet.size());
			
			if(!scoreRewardIndexSet.isEmpty())
			{
				int _freeMark=scoreRewardIndexSet.getFreeValue();
				int[] _keys=scoreRewardIndexSet.getKeys();
				int _v1;
				
				for(int _i5=_keys.Length-1;_i5>=0;--_i5)
				{
					_v1=_keys[_i5];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("scoreRewardIndexSet");
		}
		if(taskRewardIndexSet!=null)
		{
			stream.writeLen(taskRewardIndexSet.size());
			
			if(!taskRewardIndexSet.isEmpty())
			{
				int _freeMark=taskRewardIndexSet.getFreeValue();
				int[] _keys=taskRewardIndexSet.getKeys();
				int _v1;
				
				for(int _i6=_keys.Length-1;_i6>=0;--_i6)
				{
					_v1=_keys[_i6];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("taskRewardIndexSet");
		}
		if(runningDailyTaskDatas!=null)
		{
			stream.writeLen(runningDailyTaskDatas.size());
			
			if(!runningDailyTaskDatas.isEmpty())
			{
				int _freeMark=runningDailyTaskDatas.getFreeValue();
				int[] _keys=runningDailyTaskDatas.getKeys();
				AchievementSaveData[] _values=runningDailyTaskDatas.getValues();
				
				for(int _i7=_keys.Length-1;_i7>=0;--_i7)
				{
					int _k1=_keys[_i7];
					
					if(_k1!=_freeMark)
					{
						AchievementSaveData v=_values[_i7];
						
						stream.writeInt(_k1);
						if(v!=null)
						{
							// Simple form of the nested record; it must be read back by
							// readDataSimpleNotNull, not by the full-form reader.
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("runningDailyTaskDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDailyTaskDatas");
		}
		if(completeDailyTaskIDMap!=null)
		{
			stream.writeLen(completeDailyTaskIDMap.size());
			
			if(!completeDailyTaskIDMap.isEmpty())
			{
				int _freeMark=completeDailyTaskIDMap.getFreeValue();
				int[] _keys=completeDailyTaskIDMap.getKeys();
				AchievementCompleteData[] _values=completeDailyTaskIDMap.getValues();
				
				for(int _i8=_keys.Length-1;_i8>=0;--_i8)
				{
					int _k1=_keys[_i8];
					
					if(_k1!=_freeMark)
					{
						AchievementCompleteData v=_values[_i8];
						
						stream.writeInt(_k1);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("completeDailyTaskIDMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("completeDailyTaskIDMap");
		}
		if(autoFindItemSet!=null)
		{
			stream.writeLen(autoFindItemSet.size());
			
			if(!autoFindItemSet.isEmpty())
			{
				int _freeMark=autoFindItemSet.getFreeValue();
				int[] _keys=autoFindItemSet.getKeys();
				int _v1;
				
				for(int _i9=_keys.Length-1;_i9>=0;--_i9)
				{
					_v1=_keys[_i9];
					
					if(_v1!=_freeMark)
					{
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("autoFindItemSet");
		}
		if(completionOfEachIssueMap!=null)
		{
			stream.writeLen(completionOfEachIssueMap.size());
			
			if(!completionOfEachIssueMap.isEmpty())
			{
				int _freeMark=completionOfEachIssueMap.getFreeValue();
				int[] _keys=completionOfEachIssueMap.getKeys();
				bool[] _values=completionOfEachIssueMap.getValues();
				
				for(int _i10=_keys.Length-1;_i10>=0;--_i10)
				{
					int _k1=_keys[_i10];
					
					if(_k1!=_freeMark)
					{
						bool v=_values[_i10];
						
						stream.writeInt(_k1);
						stream.writeBoolean(v);
					}
				}
			}
		}
		else
		{
			nullObjError("completionOfEachIssueMap");
		}
	}
	
	/// <summary>
	/// Copies the ints by value and every collection by reference, so afterwards both instances
	/// share the same map, set and list objects, and adding to one instance's set also changes the
	/// other's.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// When data is not an AdventureFunOneData the method returns without any error and leaves
		// every field unchanged.
		if(!(data is AdventureFunOneData))
			return;
		
		AdventureFunOneData mData=(AdventureFunOneData)data;
		
		adventureItemMap=mData.adventureItemMap;
		collectionItemSet=mData.collectionItemSet;
		energy=mData.energy;
		acceptTaskList=mData.acceptTaskList;
		completeTaskSet=mData.completeTaskSet;
		levelLevel=mData.levelLevel;
		completeLevelLevelNum=mData.completeLevelLevelNum;
		difficultyTypeOrderIndex=mData.difficultyTypeOrderIndex;
		score=mData.score;
		scoreRewardIndexSet=mData.scoreRewardIndexSet;
		taskRewardIndexSet=mData.taskRewardIndexSet;
		runningDailyTaskDatas=mData.runningDailyTaskDatas;
		completeDailyTaskIDMap=mData.completeDailyTaskIDMap;
		autoFindItemSet=mData.autoFindItemSet;
		completionOfEachIssueMap=mData.completionOfEachIssueMap;
	}
	
	/// <summary>
	/// Deep copy: each collection in this instance is refilled from the source's entries, and
	/// nested records are duplicated with clone(), so later changes to the source do not reach this
	/// instance.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// Same silent type guard as toShadowCopy.
		if(!(data is AdventureFunOneData))
			return;
		
		AdventureFunOneData mData=(AdventureFunOneData)data;
		
		// A non-null source map is copied into this instance's own map, which is cleared and
		// reused when present or otherwise allocated with the source's size.
		if(mData.adventureItemMap!=null)
		{
			if(adventureItemMap!=null)
			{
				adventureItemMap.clear();
				adventureItemMap.ensureCapacity(mData.adventureItemMap.size());
			}
			else
			{
				adventureItemMap=new IntIntMap(mData.adventureItemMap.size());
			}
			
			IntIntMap adventureItemMapT=adventureItemMap;
			
			
			if(!mData.adventureItemMap.isEmpty())
			{
				int _freeMark=mData.adventureItemMap.getFreeValue();
				int[] _keys=mData.adventureItemMap.getKeys();
				int[] _values=mData.adventureItemMap.getValues();
				int k1;
				int k2;
				int v1;
				int v2;
				
				// Same free-marker slot scan as the writers; k2 and v2 are plain copies of k1 and
				// v1, since ints need no cloning.
				for(int _i1=_keys.Length-1;_i1>=0;--_i1)
				{
					k1=_keys[_i1];
					
					if(k1!=_freeMark)
					{
						v1=_values[_i1];
						
						k2=k1;
						v2=v1;
						
						adventureItemMapT.put(k2,v2);
					}
				}
			}
		}
		else
		{
			// A null source leaves this field null as well, so the copy reproduces the source's
			// null instead of keeping old contents; the null is also reported through
			// nullObjError.
			adventureItemMap=null;
			nullObjError("adventureItemMap");
		}
		
		if(mData.collectionItemSet!=null)
		{
			if(collectionItemSet!=null)
			{
				collectionItemSet.clear();
				collectionItemSet.ensureCapacity(mData.collectionItemSet.size());
			}
			else
			{
				collectionItemSet=new IntSet();
			}
			
			IntSet collectionItemSetT=collectionItemSet;
			
			
			if(!mData.collectionItemSet.isEmpty())
			{
				int _freeMark=mData.collectionItemSet.getFreeValue();
				int[] _keys=mData.collectionItemSet.getKeys();
				int _v1;
				int _v2;
				
				for(int _i2=_keys.Length-1;_i2>=0;--_i2)
				{
					_v1=_keys[_i2];
					
					if(_v1!=_freeMark)
					{
						_v2=_v1;
						
						collectionItemSetT.add(_v2);
					}
				}
			}
		}
		else
		{
			collectionItemSet=null;
			nullObjError("collectionItemSet");
		}
		
		// Value fields are assigned directly between the collection copies.
		energy=mData.energy;
		
		if(mData.acceptTaskList!=null)
		{
			if(acceptTaskList!=null)
			{
				acceptTaskList.clear();
				acceptTaskList.ensureCapacity(mData.acceptTaskList.size());
			}
			else
			{
				acceptTaskList=new IntList();
			}
			
			IntList acceptTaskListT=acceptTaskList;
			
			
			if(!mData.acceptTaskList.isEmpty())
			{
				int[] _values=mData.acceptTaskList.getValues();
				int _v1;
				int _v2;
				
				// The list is copied from index 0 up to length(), so the element order matches the
				// source.
				for(int _i3=0,_len=mData.acceptTaskList.length();_i3<_len;++_i3)
				{
					_v1=_values[_i3];
					
					_v2=_v1;
					
					acceptTaskListT.add(_v2);
				}
			}
		}
		else
		{
			acceptTaskList=null;
			nullObjError("acceptTaskList");
		}
		
		if(mData.completeTaskSet!=null)
		{
			if(completeTaskSet!=null)
			{
				completeTaskSet.clear();
				completeTaskSet.ensureCapacity(mData.completeTaskSet.size());
			}
			else
			{
				completeTaskSet=new IntSet();
			}
			
			IntSet completeTaskSetT=completeTaskSet;
			
			
			if(!mData.completeTaskSet.isEmpty())
			{
				int _freeMark=mData.completeTaskSet.getFreeValue();
				int[] _keys=mData.completeTaskSet.getKeys();
				int _v1;
				int _v2;
				
				for(int _i4=_keys.Length-1;_i4>=0;--_i4)
				{
					_v1=_keys[_i4];
					
					if(_v1!=_freeMark)
					{
						_v2=_v1;
						
						completeTaskSetT.add(_v2);
					}
				}
			}
		}
		else
		{
			completeTaskSet=null;
			nullObjError("completeTaskSet");
		}
		
		// The four plain ints are copied by value.
		levelLevel=mData.levelLevel;
		
		completeLevelLevelNum=mData.completeLevelLevelNum;
		
		difficultyTypeOrderIndex=mData.difficultyTypeOrderIndex;
		
		score=mData.score;
		
		if(mData.scoreRewardIndexSet!=null)
		{
			if(scoreRewardIndexSet!=null)
			{
				scoreRewardIndexSet.clear();
				scoreRewardIndexSet.ensureCapacity(mData.scoreRewardIndexSet.size());
			}
			else
			{
				scoreRewardIndexSet=new IntSet();
			}
			
			IntSet scoreRewardIndexSetT=scoreRewardIndexSet;
			
			
			if(!mData.scoreRewardIndexSet.isEmpty())
			{
				int _freeMark=mData.scoreRewardIndexSet.getFreeValue();
				int[] _keys=mData.scoreRewardIndexSet.getKeys();
				int _v1;
				int _v2;
				
				for(int _i5=_keys.Length-1;_i5>=0;--_i5)
				{
					_v1=_keys[_i5];
					
					if(_v1!=_freeMark)
					{
						_v2=_v1;
						
						scoreRewardIndexSetT.add(_v2);
					}
				}
			}
		}
		else
		{
			scoreRewardIndexSet=null;
			nullObjError("scoreRewardIndexSet");
		}
		
		if(mData.taskRewardIndexSet!=null)
		{
			if(taskRewardIndexSet!=null)
			{
				taskRewardIndexSet.clear();
				taskRewardIndexSet.ensureCapacity(mData.taskRewardIndexSet.size());
			}
			else
			{
				taskRewardIndexSet=new IntSet();
			}
			
			IntSet taskRewardIndexSetT=taskRewardIndexSet;
			
			
			if(!mData.taskRewardIndexSet.isEmpty())
			{
				int _freeMark=mData.taskRewardIndexSet.getFreeValue();
				int[] _keys=mData.taskRewardIndexSet.getKeys();
				int _v1;
				int _v2;
				
				for(int _i6=_keys.Length-1;_i6>=0;--_i6)
				{
					_v1=_keys[_i6];
					
					if(_v1!=_freeMark)
					{
						_v2=_v1;
						
						taskRewardIndexSetT.add(_v2);
					}
				}
			}
		}
		else
		{
			taskRewardIndexSet=null;
			nullObjError("taskRewardIndexSet");
		}
		
		if(mData.runningDailyTaskDatas!=null)
		{
			if(runningDailyTaskDatas!=null)
			{
				runningDailyTaskDatas.clear();
				runningDailyTaskDatas.ensureCapacity(mData.runningDailyTaskDatas.size());
			}
			else
			{
				runningDailyTaskDatas=new IntObjectMap<AchievementSaveData>(mData.runningDailyTaskDatas.size());
			}
			
			IntObjectMap<AchievementSaveData> runningDailyTaskDatasT=runningDailyTaskDatas;
			
			
			if(!mData.runningDailyTaskDatas.isEmpty())
			{
				int _freeMark=mData.runningDailyTaskDatas.getFreeValue();
				int[] _keys=mData.runningDailyTaskDatas.getKeys();
				AchievementSaveData[] _values=mData.runningDailyTaskDatas.getValues();
				int k1;
				int k2;
				AchievementSaveData v1;
				AchievementSaveData v2;
				
				for(int _i7=_keys.Length-1;_i7>=0;--_i7)
				{
					k1=_keys[_i7];
					
					if(k1!=_freeMark)
					{
						v1=_values[_i7];
						
						// Each record is cloned so that the two maps hold separate objects; the
						// cast requires clone() to return an AchievementSaveData. A null record is
						// copied as null and reported under the field name with a U suffix.
						if(v1!=null)
						{
							v2=(AchievementSaveData)v1.clone();
						}
						else
						{
							v2=null;
							nullObjError("runningDailyTaskDatasU");
						}
						
						k2=k1;
						
						runningDailyTaskDatasT.put(k2,v2);
					}
				}
			}
		}
		else
		{
			runningDailyTaskDatas=null;
			nullObjError("runningDailyTaskDatas");
		}
		
		if(mData.completeDailyTaskIDMap!=null)
		{
			if(completeDailyTaskIDMap!=null)
			{
				completeDailyTaskIDMap.clear();
				completeDailyTaskIDMap.ensureCapacity(mData.completeDailyTaskIDMap.size());
			}
			else
			{
				completeDailyTaskIDMap=new IntObjectMap<AchievementCompleteData>(mData.completeDailyTaskIDMap.size());
			}
			
			IntObjectMap<AchievementCompleteData> completeDailyTaskIDMapT=completeDailyTaskIDMap;
			
			
			if(!mData.completeDailyTaskIDMap.isEmpty())
			{
				int _freeMark=mData.completeDailyTaskIDMap.getFreeValue();
				int[] _keys=mData.completeDailyTaskIDMap.getKeys();
				AchievementCompleteData[] _values=mData.completeDailyTaskIDMap.getValues();
				int k1;
				int k2;
				AchievementCompleteData v1;
				AchievementCompleteData v2;
				
				for(int _i8=_keys.Length-1;_i8>=0;--_i8)
				{
					k1=_keys[_i8];
					
					if(k1!=_freeMark)
					{
						v1=_values[_i8];
						
						if(v1!=null)
						{
							// Same cloning rule for AchievementCompleteData records.
							v2=(AchievementCompleteData)v1.clone();
						}
						else
						{
							v2=null;
							nullObjError("completeDailyTaskIDMapU");
						}
						
						k2=k1;
						
						completeDailyTaskIDMapT.put(k2,v2);
					}
				}
			}
		}
		else
		{
			completeDailyTaskIDMap=null;
			nullObjError("completeDailyTaskIDMap");
		}
		
		if(mData.autoFindItemSet!=null)
		{
			if(autoFindItemSet!=null)
			{
				autoFindItemSet.clear();
				autoFindItemSet.ensureCapacity(mData.autoFindItemSet.size());
			}
			else
			{
				autoFindItemSet=new IntSet();
			}
			
			IntSet autoFindItemSetT=autoFindItemSet;
			
			
			if(!mData.autoFindItemSet.isEmpty())
			{
				int _freeMark=mData.autoFindItemSet.getFreeValue();
				int[] _keys=mData.autoFindItemSet.getKeys();
				int _v1;
				int _v2;
				
				for(int _i9=_keys.Length-1;_i9>=0;--_i9)
				{
					_v1=_keys[_i9];
					
					if(_v1!=_freeMark)
					{
						_v2=_v1;
						
						autoFindItemSetT.add(_v2);
					}
				}
			}
		}
		else
		{
			autoFindItemSet=null;
			nullObjError("autoFindItemSet");
		}
		
		// Keys and boolean values are copied directly, with the same null and reuse handling as
		// the other maps.
		if(mData.completionOfEachIssueMap!=null)
		{
			if(completionOfEachIssueMap!=null)
			{
				completionOfEachIssueMap.clear();
				completionOfEachIssueMap.ensureCapacity(mData.completionOfEachIssueMap.size());
			}
			else
			{
				completionOfEachIssueMap=new IntBooleanMap(mData.completionOfEachIssueMap.size());
			}
			
			IntBooleanMap completionOfEachIssueMapT=completionOfEachIssueMap;
			
			
			if(!mData.completionOfEachIssueMap.isEmpty())
			{
				int _freeMark=mData.completionOfEachIssueMap.getFreeValue();
				int[] _keys=mData.completionOfEachIssueMap.getKeys();
				bool[] _values=mData.completionOfEachIssueMap.getValues();
				int k1;
				int k2;
				bool v1;
				bool v2;
				
				for(int _i10=_keys.Length-1;_i10>=0;--_i10)
				{
					k1=_keys[_i10];
					
					if(k1!=_freeMark)
					{
						v1=_values[_i10];
						
						k2=k1;
						v2=v1;
						
						completionOfEachIssueMapT.put(k2,v2);
					}
				}
			}
		}
		else
		{
			completionOfEachIssueMap=null;
			nullObjError("completionOfEachIssueMap");
		}
	}
	
	/// <summary>
	/// Compares all fields in wire order and returns false at the first difference. For each
	/// collection both sides must be null or both non-null, the sizes must match, and each entry
	/// here must be found in the other. data is cast without a type check, so an argument of
	/// another type throws InvalidCastException.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		AdventureFunOneData mData=(AdventureFunOneData)data;
		
		if(mData.adventureItemMap!=null)
		{
			if(adventureItemMap==null)
				return false;
			
			// The size check together with the one-way lookup below gives full equality: with
			// equal counts, if every entry here is found in the other map, the other map has no
			// room for an extra entry.
			if(adventureItemMap.size()!=mData.adventureItemMap.size())
				return false;
			
			IntIntMap adventureItemMapT=mData.adventureItemMap;
			
			if(!adventureItemMap.isEmpty())
			{
				int _freeMark=adventureItemMap.getFreeValue();
				int[] _keys=adventureItemMap.getKeys();
				int[] _values=adventureItemMap.getValues();
				int v1;
				int v2;
				
				for(int _i1=_keys.Length-1;_i1>=0;--_i1)
				{
					int _k1=_keys[_i1];
					
					if(_k1!=_freeMark)
					{
						v1=_values[_i1];
						
						v2=adventureItemMapT.get(_k1);
						
						// get alone cannot tell a missing key from a key that maps to the same
						// value, so contains confirms that the key exists. Example: {5:0} against
						// {6:0} have equal size, and the value comparison alone might pass, but
						// contains(5) is false.
						if(v1!=v2 || !adventureItemMapT.contains(_k1))
						{
							return false;
						}
					}
				}
			}
		}
		else
		{
			if(adventureItemMap!=null)
				return false;
		}
		
		if(mData.collectionItemSet!=null)
		{
			if(collectionItemSet==null)
				return false;
			
			if(collectionItemSet.size()!=mData.collectionItemSet.size())
				return false;
			
			IntSet collectionItemSetT=mData.collectionItemSet;
			
			if(!collectionItemSet.isEmpty())
			{
				int _freeMark=collectionItemSet.getFreeValue();
				int[] _keys=collectionItemSet.getKeys();
				
				for(int _i2=_keys.Length-1;_i2>=0;--_i2)
				{
					int _k1=_keys[_i2];
					
					// Sets ignore order. Example: {1,2} against {1,3} both have size 2, but 2 is
					// not in the other set, so the result is false.
					if(_k1!=_freeMark && !(collectionItemSetT.contains(_k1)))
					{
						return false;
					}
				}
			}
		}
		else
		{
			if(collectionItemSet!=null)
				return false;
		}
		
		if(energy!=mData.energy)
			return false;
		
		if(mData.acceptTaskList!=null)
		{
			if(acceptTaskList==null)
				return false;
			
			if(acceptTaskList.size()!=mData.acceptTaskList.size())
				return false;
			
			IntList v1=acceptTaskList;
			IntList v2=mData.acceptTaskList;
			
			// Lists are compared position by position, so [1,2] and [2,1] are unequal even though
			// they hold the same values.
			for(int _i3=v1.size(),_ii3=0;_ii3<_i3;++_ii3)
			{
				int _d1=v1.get(_ii3);
				int _d2=v2.get(_ii3);
				
				if(_d1!=_d2)
					return false;
			}
		}
		else
		{
			if(acceptTaskList!=null)
				return false;
		}
		
		if(mData.completeTaskSet!=null)
		{
			if(completeTaskSet==null)
				return false;
			
			if(completeTaskSet.size()!=mData.completeTaskSet.size())
				return false;
			
			IntSet completeTaskSetT=mData.completeTaskSet;
			
			if(!completeTaskSet.isEmpty())
			{
				int _freeMark=completeTaskSet.getFreeValue();
				int[] _keys=completeTaskSet.getKeys();
				
				for(int _i4=_keys.Length-1;_i4>=0;--_i4)
				{
					int _k1=_keys[_i4];
					
					if(_k1!=_freeMark && !(completeTaskSetT.contains(_k1)))
					{
						return false;
					}
				}
			}
		}
		else
		{
			if(completeTaskSet!=null)
				return false;
		}
		
		// The plain ints are compared in the same order they are serialized.
		if(levelLevel!=mData.levelLevel)
			return false;
		
		if(completeLevelLevelNum!=mData.completeLevelLevelNum)
			return false;
		
		if(difficultyTypeOrderIndex!=mData.difficultyTypeOrderIndex)
			return false;
		
		if(score!=mData.score)
			return false;
		
		if(mData.scoreRewardIndexSet!=null)
		{
			if(scoreRewardIndexSet==null)
				return false;
			
			if(scoreRewardIndexSet.size()!=mData.scoreRewardIndexSet.size())
				return false;
			
			IntSet scoreRewardIndexSetT=mData.scoreRewardIndexSet;
			
			if(!scoreRewardIndexSet.isEmpty())
			{
				int _freeMark=scoreRewardIndexSet.getFreeValue();
				int[] _keys=scoreRewardIndexSet.getKeys();
				
				for(int _i5=_keys.Length-1;_i5>=0;--_i5)
				{
					int _k1=_keys[_i5];
					
					if(_k1!=_freeMark && !(scoreRewardIndexSetT.contains(_k1)))
					{
						return false;
					}
				}
			}
		}
		else
		{
			if(scoreRewardIndexSet!=null)
				return false;
		}
		
		if(mData.taskRewardIndexSet!=null)
		{
			if(taskRewardIndexSet==null)
				return false;
			
			if(taskRewardIndexSet.size()!=mData.taskRewardIndexSet.size())
				return false;
			
			IntSet taskRewardIndexSetT=mData.taskRewardIndexSet;
			
			if(!taskRewardIndexSet.isEmpty())
			{
				int _freeMark=taskRewardIndexSet.getFreeValue();
				int[] _keys=taskRewardIndexSet.getKeys();
				
				for(int _i6=_keys.Length-1;_i6>=0;--_i6)
				{
					int _k1=_keys[_i6];
					
					if(_k1!=_freeMark && !(taskRewardIndexSetT.contains(_k1)))
					{
						return false;
					}
				}
			}
		}
		else
		{
			if(taskRewardIndexSet!=null)
				return false;
		}
		
		if(mData.runningDailyTaskDatas!=null)
		{
			if(runningDailyTaskDatas==null)
				return false;
			
			if(runningDailyTaskDatas.size()!=mData.runningDailyTaskDatas.size())
				return false;
			
			IntObjectMap<AchievementSaveData> runningDailyTaskDatasT=mData.runningDailyTaskDatas;
			
			if(!runningDailyTaskDatas.isEmpty())
			{
				int _freeMark=runningDailyTaskDatas.getFreeValue();
				int[] _keys=runningDailyTaskDatas.getKeys();
				AchievementSaveData[] _values=runningDailyTaskDatas.getValues();
				AchievementSaveData v1;
				AchievementSaveData v2;
				
				for(int _i7=_keys.Length-1;_i7>=0;--_i7)
				{
					int _k1=_keys[_i7];
					
					if(_k1!=_freeMark)
					{
						v1=_values[_i7];
						
						v2=runningDailyTaskDatasT.get(_k1);
						
						// Records are compared with their own dataEquals; null on both sides
						// counts as equal, and null on only one side counts as different.
						if(v2!=null)
						{
							if(v1==null)
								return false;
							
							if(!(v1.dataEquals(v2)))
								return false;
						}
						else
						{
							if(v1!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(runningDailyTaskDatas!=null)
				return false;
		}
		
		if(mData.completeDailyTaskIDMap!=null)
		{
			if(completeDailyTaskIDMap==null)
				return false;
			
			if(completeDailyTaskIDMap.size()!=mData.completeDailyTaskIDMap.size())
				return false;
			
			IntObjectMap<AchievementCompleteData> completeDailyTaskIDMapT=mData.completeDailyTaskIDMap;
			
			if(!completeDailyTaskIDMap.isEmpty())
			{
				int _freeMark=completeDailyTaskIDMap.getFreeValue();
				int[] _keys=completeDailyTaskIDMap.getKeys();
				AchievementCompleteData[] _values=completeDailyTaskIDMap.getValues();
				AchievementCompleteData v1;
				AchievementCompleteData v2;
				
				for(int _i8=_keys.Length-1;_i8>=0;--_i8)
				{
					int _k1=_keys[_i8];
					
					if(_k1!=_freeMark)
					{
						v1=_values[_i8];
						
						v2=completeDailyTaskIDMapT.get(_k1);
						
						if(v2!=null)
						{
							if(v1==null)
								return false;
							
							if(!(v1.dataEquals(v2)))
								return false;
						}
						else
						{
							if(v1!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(completeDailyTaskIDMap!=null)
				return false;
		}
		
		if(mData.autoFindItemSet!=null)
		{
			if(autoFindItemSet==null)
				return false;
			
			if(autoFindItemSet.size()!=mData.autoFindItemSet.size())
				return false;
			
			IntSet autoFindItemSetT=mData.autoFindItemSet;
			
			if(!autoFindItemSet.isEmpty())
			{
				int _freeMark=autoFindItemSet.getFreeValue();
				int[] _keys=autoFindItemSet.getKeys();
				
				for(int _i9=_keys.Length-1;_i9>=0;--_i9)
				{
					int _k1=_keys[_i9];
					
					if(_k1!=_freeMark && !(autoFindItemSetT.contains(_k1)))
					{
						return false;
					}
				}
			}
		}
		else
		{
			if(autoFindItemSet!=null)
				return false;
		}
		
		if(mData.completionOfEachIssueMap!=null)
		{
			if(completionOfEachIssueMap==null)
				return false;
			
			if(completionOfEachIssueMap.size()!=mData.completionOfEachIssueMap.size())
				return false;
			
			IntBooleanMap completionOfEachIssueMapT=mData.completionOfEachIssueMap;
			
			if(!completionOfEachIssueMap.isEmpty())
			{
				int _freeMark=completionOfEachIssueMap.getFreeValue();
				int[] _keys=completionOfEachIssueMap.getKeys();
				bool[] _values=completionOfEachIssueMap.getValues();
				bool v1;
				bool v2;
				
				for(int _i10=_keys.Length-1;_i10>=0;--_i10)
				{
					int _k1=_keys[_i10];
					
					if(_k1!=_freeMark)
					{
						v1=_values[_i10];
						
						v2=completionOfEachIssueMapT.get(_k1);
						
						// Same value-plus-contains check as adventureItemMap, applied to boolean
						// values.
						if(v1!=v2 || !completionOfEachIssueMapT.contains(_k1))
						{
							return false;
						}
					}
				}
			}
		}
		else
		{
			if(completionOfEachIssueMap!=null)
				return false;
		}
		
		// Reached only when all fifteen fields match.
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("adventureItemMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(adventureItemMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(adventureItemMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!adventureItemMap.isEmpty())
			{
				int _freeMark=adventureItemMap.getFreeValue();
				int[] _keys=adventureItemMap.getKeys();
				int[] _values=adventureItemMap.getValues();
				
				// Entries appear in reverse slot order, so the dump order is not insertion order
				// and may differ between two equal maps.
				for(int _i1=_keys.Length-1;_i1>=0;--_i1)
				{
					int _k1=_keys[_i1];
					
					if(_k1!=_freeMark)
					{
						int v=_values[_i1];
						
						writer.writeTabs();
						writer.sb.Append(_k1);
						writer.sb.Append(':');
						writer.sb.Append(v);
						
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
		
		// Each writeEnter here ends the previous field's line, and writeTabs indents the next
		// field.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("collectionItemSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(collectionItemSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(collectionItemSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!collectionItemSet.isEmpty())
			{
				int _freeMark=collectionItemSet.getFreeValue();
				int[] _keys=collectionItemSet.getKeys();
				int _v1;
				
				for(int _i2=_keys.Length-1;_i2>=0;--_i2)
				{
					_v1=_keys[_i2];
					
					if(_v1!=_freeMark)
					{
						writer.writeTabs();
						writer.sb.Append(_v1);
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
		writer.sb.Append("energy");
		writer.sb.Append(':');
		writer.sb.Append(energy);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("acceptTaskList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(acceptTaskList!=null)
		{
			IntList _values=acceptTaskList;
			int _len=_values.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// List entries print as index:value, for example 0:12 for index 0 holding 12; sets
			// print only the value.
			for(int _i3=0;_i3<_len;++_i3)
			{
				int v=_values.get(_i3);
				
				writer.writeTabs();
				writer.sb.Append(_i3);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
		writer.sb.Append("completeTaskSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(completeTaskSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeTaskSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!completeTaskSet.isEmpty())
			{
				int _freeMark=completeTaskSet.getFreeValue();
				int[] _keys=completeTaskSet.getKeys();
				int _v1;
				
				for(int _i4=_keys.Length-1;_i4>=0;--_i4)
				{
					_v1=_keys[_i4];
					
					if(_v1!=_freeMark)
					{
						writer.writeTabs();
						writer.sb.Append(_v1);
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
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("completeLevelLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(completeLevelLevelNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("difficultyTypeOrderIndex");
		writer.sb.Append(':');
		writer.sb.Append(difficultyTypeOrderIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("scoreRewardIndexSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(scoreRewardIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(scoreRewardIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!scoreRewardIndexSet.isEmpty())
			{
				int _freeMark=scoreRewardIndexSet.getFreeValue();
				int[] _keys=scoreRewardIndexSet.getKeys();
				int _v1;
				
				for(int _i5=_keys.Length-1;_i5>=0;--_i5)
				{
					_v1=_keys[_i5];
					
					if(_v1!=_freeMark)
					{
						writer.writeTabs();
						writer.sb.Append(_v1);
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
		writer.sb.Append("taskRewardIndexSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(taskRewardIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(taskRewardIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!taskRewardIndexSet.isEmpty())
			{
				int _freeMark=taskRewardIndexSet.getFreeValue();
				int[] _keys=taskRewardIndexSet.getKeys();
				int _v1;
				
				for(int _i6=_keys.Length-1;_i6>=0;--_i6)
				{
					_v1=_keys[_i6];
					
					if(_v1!=_freeMark)
					{
						writer.writeTabs();
						writer.sb.Append(_v1);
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
		writer.sb.Append("runningDailyTaskDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementSaveData>");
		if(runningDailyTaskDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDailyTaskDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!runningDailyTaskDatas.isEmpty())
			{
				int _freeMark=runningDailyTaskDatas.getFreeValue();
				int[] _keys=runningDailyTaskDatas.getKeys();
				AchievementSaveData[] _values=runningDailyTaskDatas.getValues();
				
				for(int _i7=_keys.Length-1;_i7>=0;--_i7)
				{
					int _k1=_keys[_i7];
					
					if(_k1!=_freeMark)
					{
						AchievementSaveData v=_values[_i7];
						
						writer.writeTabs();
						writer.sb.Append(_k1);
						writer.sb.Append(':');
						// A nested record prints its own dump inline through writeDataString; a
						// null record prints the type name followed by =null.
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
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
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("completeDailyTaskIDMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementCompleteData>");
		if(completeDailyTaskIDMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeDailyTaskIDMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!completeDailyTaskIDMap.isEmpty())
			{
				int _freeMark=completeDailyTaskIDMap.getFreeValue();
				int[] _keys=completeDailyTaskIDMap.getKeys();
				AchievementCompleteData[] _values=completeDailyTaskIDMap.getValues();
				
				for(int _i8=_keys.Length-1;_i8>=0;--_i8)
				{
					int _k1=_keys[_i8];
					
					if(_k1!=_freeMark)
					{
						AchievementCompleteData v=_values[_i8];
						
						writer.writeTabs();
						writer.sb.Append(_k1);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AchievementCompleteData=null");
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
		writer.sb.Append("autoFindItemSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(autoFindItemSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(autoFindItemSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!autoFindItemSet.isEmpty())
			{
				int _freeMark=autoFindItemSet.getFreeValue();
				int[] _keys=autoFindItemSet.getKeys();
				int _v1;
				
				for(int _i9=_keys.Length-1;_i9>=0;--_i9)
				{
					_v1=_keys[_i9];
					
					if(_v1!=_freeMark)
					{
						writer.writeTabs();
						writer.sb.Append(_v1);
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
		writer.sb.Append("completionOfEachIssueMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,bool>");
		if(completionOfEachIssueMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completionOfEachIssueMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!completionOfEachIssueMap.isEmpty())
			{
				int _freeMark=completionOfEachIssueMap.getFreeValue();
				int[] _keys=completionOfEachIssueMap.getKeys();
				bool[] _values=completionOfEachIssueMap.getValues();
				
				for(int _i10=_keys.Length-1;_i10>=0;--_i10)
				{
					int _k1=_keys[_i10];
					
					if(_k1!=_freeMark)
					{
						bool v=_values[_i10];
						
						writer.writeTabs();
						writer.sb.Append(_k1);
						writer.sb.Append(':');
						// StringBuilder.Append(bool) writes True or False.
						writer.sb.Append(v);
						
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
		
		// Ends the last field's line, so the dump finishes on a line break.
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives each of the ten collection fields an empty instance, so that the writers and
		// toWriteDataString find no nulls. The five int fields are left as they are.
		adventureItemMap=new IntIntMap();
		
		collectionItemSet=new IntSet();
		
		acceptTaskList=new IntList();
		
		completeTaskSet=new IntSet();
		
		scoreRewardIndexSet=new IntSet();
		
		taskRewardIndexSet=new IntSet();
		
		runningDailyTaskDatas=new IntObjectMap<AchievementSaveData>();
		
		completeDailyTaskIDMap=new IntObjectMap<AchievementCompleteData>();
		
		autoFindItemSet=new IntSet();
		
		completionOfEachIssueMap=new IntBooleanMap();
	}
	
	/// <summary>
	/// 回收对象中的组建
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Sets all ten collection references to null instead of clearing them, so code that still
		// holds those objects keeps their contents, and zeroes the five ints. This leaves the
		// instance as a fresh constructor would, and a later read or initDefault allocates new
		// collections.
		adventureItemMap=null;
		
		collectionItemSet=null;
		
		energy=0;
		
		acceptTaskList=null;
		
		completeTaskSet=null;
		
		levelLevel=0;
		
		completeLevelLevelNum=0;
		
		difficultyTypeOrderIndex=0;
		
		score=0;
		
		scoreRewardIndexSet=null;
		
		taskRewardIndexSet=null;
		
		runningDailyTaskDatas=null;
		
		completeDailyTaskIDMap=null;
		
		autoFindItemSet=null;
		
		completionOfEachIssueMap=null;
	}
}
