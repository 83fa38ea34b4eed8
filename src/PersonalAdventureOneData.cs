/*
 * Holds one player's adventure state: three int-keyed maps of room, resident and task records plus
 * three int counters. It implements the BaseData hooks to serialize, copy, compare and print that
 * state. Both byte formats lay fields out as room map, the three ints, resident map, then task
 * map, so every reader and writer here must keep that order. Each map goes out as a length
 * followed by key/value pairs, and readers refill an existing map in place. toShadowCopy shares
 * the map objects with the source, while toCopy clones every element into this instance's own
 * maps.
 */
using ShineEngine;

/// <summary>
/// V2_310_客官的冒险_1_v2（只有1关）(tid:6216)
/// </summary>
public class PersonalAdventureOneData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6216;

	/// <summary>
	/// 角色对话房间情况
	/// </summary>
	public IntObjectMap<PersonalAdventureRoomData> roomDataMap;

	/// <summary>
	/// 当前关卡进度
	/// </summary>
	public int levelLevel;

	/// <summary>
	/// 当前难度
	/// </summary>
	public int difficultyTypeOrderIndex;

	/// <summary>
	/// 当前已完成次数
	/// </summary>
	public int completeLevelLevelNum;

	/// <summary>
	/// 角色心情状态[id] 1.生气、2.悲伤、3.平静、4.开心
	/// </summary>
	public IntObjectMap<PersonalAdventureResidentData> residentDataMap;

	/// <summary>
	/// 任务数据组[id]
	/// </summary>
	public IntObjectMap<PersonalAdventureTaskData> taskDataMap;

	/// <summary>
	/// Stamps every new instance with this type's ID constant, so _dataID is set before any read or
	/// write hook can run.
	/// </summary>
	public PersonalAdventureOneData()
	{
		_dataID=PersonalAdventureOneData.dataID;
	}

	/// <summary>
	/// 获取数据类名(自动生成)
	/// </summary>
	public override string getDataClassName()
	{
		// Returned as a literal, so renaming the class means updating this string by hand.
		return "PersonalAdventureOneData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj returns an offset that must be handed back to endReadObj at the end,
		// bracketing the whole object in the full format; the simple reader has no such bracket.
		int _off1=stream.startReadObj();
		
		int len;
		int k1;
		PersonalAdventureRoomData v1;
		int k2;
		PersonalAdventureResidentData v2;
		int k3;
		PersonalAdventureTaskData v3;
		
		//roomDataMap
		len=stream.readLen();
		// An existing map is cleared and grown to at least len instead of being replaced, so
		// anything else holding the same map object sees the new contents; a fresh map is built
		// only when none exists yet.
		if(roomDataMap!=null)
		{
			roomDataMap.clear();
			roomDataMap.ensureCapacity(len);
		}
		else
		{
			roomDataMap=new IntObjectMap<PersonalAdventureRoomData>(len);
		}
		
		IntObjectMap<PersonalAdventureRoomData> roomDataMapT=roomDataMap;
		
		// Runs exactly len times, consuming one key and one value per pass; the countdown only
		// fixes the count, since entries are stored by key. With len 0 the map is left empty.
		for(int i1=len-1;i1>=0;--i1)
		{
			k1=stream.readInt();
			
			// Reads one nested object in the full format; the type test below handles a stream
			// that yields a different class than the map's value type.
			BaseData readData1=stream.readDataFullNotNull();
			if(readData1!=null)
			{
				// An object that already is a PersonalAdventureRoomData, or a subclass of it, is
				// stored as it is.
				if(readData1 is PersonalAdventureRoomData)
				{
					//直接存在
					v1=(PersonalAdventureRoomData)readData1;
				}
				else
				{
					//不一致
					v1=new PersonalAdventureRoomData();
					// Otherwise the read class must be a base class of PersonalAdventureRoomData
					// (IsAssignableFrom is true when the target type derives from it); if not,
					// throwTypeReadError is called with the expected and actual types. The
					// base-class object's fields are then shallow-copied into the fresh instance,
					// so the map still holds the expected type.
					if(!(readData1.GetType().IsAssignableFrom(typeof(PersonalAdventureRoomData))))
					{
						stream.throwTypeReadError(typeof(PersonalAdventureRoomData),readData1.GetType());
					}
					v1.shadowCopy(readData1);
				}
			}
			else
			{
				v1=null;
			}
			
			roomDataMapT.put(k1,v1);
		}
		
		// The three counters sit between the room and resident maps and are read in the order the
		// writers emit them: levelLevel, difficultyTypeOrderIndex, completeLevelLevelNum.
		levelLevel=stream.readInt();
		
		difficultyTypeOrderIndex=stream.readInt();
		
		completeLevelLevelNum=stream.readInt();
		
		//residentDataMap
		len=stream.readLen();
		// Same reuse-or-create step as the room map, then the same length-then-pairs loop with the
		// same type fallback, here for resident records.
		if(residentDataMap!=null)
		{
			residentDataMap.clear();
			residentDataMap.ensureCapacity(len);
		}
		else
		{
			residentDataMap=new IntObjectMap<PersonalAdventureResidentData>(len);
		}
		
		IntObjectMap<PersonalAdventureResidentData> residentDataMapT=residentDataMap;
		
		for(int i2=len-1;i2>=0;--i2)
		{
			k2=stream.readInt();
			
			BaseData readData2=stream.readDataFullNotNull();
			if(readData2!=null)
			{
				if(readData2 is PersonalAdventureResidentData)
				{
					//直接存在
					v2=(PersonalAdventureResidentData)readData2;
				}
				else
				{
					//不一致
					v2=new PersonalAdventureResidentData();
					if(!(readData2.GetType().IsAssignableFrom(typeof(PersonalAdventureResidentData))))
					{
						stream.throwTypeReadError(typeof(PersonalAdventureResidentData),readData2.GetType());
					}
					v2.shadowCopy(readData2);
				}
			}
			else
			{
				v2=null;
			}
			
			residentDataMapT.put(k2,v2);
		}
		
		//taskDataMap
		len=stream.readLen();
		// Task records use the identical scheme and are the last field of the object.
		if(taskDataMap!=null)
		{
			taskDataMap.clear();
			taskDataMap.ensureCapacity(len);
		}
		else
		{
			taskDataMap=new IntObjectMap<PersonalAdventureTaskData>(len);
		}
		
		IntObjectMap<PersonalAdventureTaskData> taskDataMapT=taskDataMap;
		
		for(int i3=len-1;i3>=0;--i3)
		{
			k3=stream.readInt();
			
			BaseData readData3=stream.readDataFullNotNull();
			if(readData3!=null)
			{
				if(readData3 is PersonalAdventureTaskData)
				{
					//直接存在
					v3=(PersonalAdventureTaskData)readData3;
				}
				else
				{
					//不一致
					v3=new PersonalAdventureTaskData();
					if(!(readData3.GetType().IsAssignableFrom(typeof(PersonalAdventureTaskData))))
					{
						stream.throwTypeReadError(typeof(PersonalAdventureTaskData),readData3.GetType());
					}
					v3.shadowCopy(readData3);
				}
			}
			else
			{
				v3=null;
			}
			
			taskDataMapT.put(k3,v3);
		}
		
		// Closes the bracket opened by startReadObj using the saved offset.
		stream.endReadObj(_off1);
	}

	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the full-format object bracket; the returned offset must reach endWriteObj at the
		// end.
		int _off1=stream.startWriteObj();
		
		int k1;
		PersonalAdventureRoomData v1;
		int k2;
		PersonalAdventureResidentData v2;
		int k3;
		PersonalAdventureTaskData v3;
		
		//roomDataMap
		if(roomDataMap!=null)
		{
			// The length is size(), the number of live entries, which the reader uses as its loop
			// count; it has to equal the number of pairs emitted below or the reader falls out of
			// step.
			stream.writeLen(roomDataMap.size());
			if(!roomDataMap.isEmpty())
			{
				int freeValue=roomDataMap.getFreeValue();
				int[] tables=roomDataMap.getKeys();
				PersonalAdventureRoomData[] values=roomDataMap.getValues();
				
				// Walks the map's raw key table rather than its entries: tables.Length is the slot
				// capacity, and slots holding freeValue are empty. For example, a map of size 2
				// with an 8-slot table writes length 2 and then exactly two key/value pairs, in
				// descending slot order.
				for(int i1=tables.Length-1;i1>=0;--i1)
				{
					if((k1=tables[i1])!=freeValue)
					{
						v1=values[i1];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							// Nested value in the full format, matching readDataFullNotNull in
							// toReadBytesFull.
							stream.writeDataFullNotNull(v1);
						}
						else
						{
							// A null value is reported through nullObjError under the map name
							// with a V suffix.
							nullObjError("roomDataMapV");
						}
					}
				}
			}
		}
		else
		{
			// A null map is reported rather than written as an empty one, so writing expects all
			// three maps to exist, as initDefault provides.
			nullObjError("roomDataMap");
		}
		
		// Scalars follow the room map, mirroring the read order.
		stream.writeInt(levelLevel);
		
		stream.writeInt(difficultyTypeOrderIndex);
		
		stream.writeInt(completeLevelLevelNum);
		
		//residentDataMap
		if(residentDataMap!=null)
		{
			stream.writeLen(residentDataMap.size());
			if(!residentDataMap.isEmpty())
			{
				int freeValue=residentDataMap.getFreeValue();
				int[] tables=residentDataMap.getKeys();
				PersonalAdventureResidentData[] values=residentDataMap.getValues();
				
				for(int i2=tables.Length-1;i2>=0;--i2)
				{
					if((k2=tables[i2])!=freeValue)
					{
						v2=values[i2];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeDataFullNotNull(v2);
						}
						else
						{
							nullObjError("residentDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("residentDataMap");
		}
		
		//taskDataMap
		if(taskDataMap!=null)
		{
			stream.writeLen(taskDataMap.size());
			if(!taskDataMap.isEmpty())
			{
				int freeValue=taskDataMap.getFreeValue();
				int[] tables=taskDataMap.getKeys();
				PersonalAdventureTaskData[] values=taskDataMap.getValues();
				
				for(int i3=tables.Length-1;i3>=0;--i3)
				{
					if((k3=tables[i3])!=freeValue)
					{
						v3=values[i3];
						
						stream.writeInt(k3);
						
						if(v3!=null)
						{
							stream.writeDataFullNotNull(v3);
						}
						else
						{
							nullObjError("taskDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("taskDataMap");
		}
		
		// Closes the bracket with the offset from startWriteObj.
		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same field order as the full format, but without the startReadObj/endReadObj bracket and
		// without the type fallback, so it pairs only with toWriteBytesSimple.
		int len;
		int k1;
		PersonalAdventureRoomData v1;
		int k2;
		PersonalAdventureResidentData v2;
		int k3;
		PersonalAdventureTaskData v3;
		
		//roomDataMap
		len=stream.readLen();
		if(roomDataMap!=null)
		{
			roomDataMap.clear();
			roomDataMap.ensureCapacity(len);
		}
		else
		{
			roomDataMap=new IntObjectMap<PersonalAdventureRoomData>(len);
		}
		
		IntObjectMap<PersonalAdventureRoomData> roomDataMapT=roomDataMap;
		
		for(int i1=len-1;i1>=0;--i1)
		{
			k1=stream.readInt();
			
			// The nested value is cast straight to the map's value type; an object of an unrelated
			// class fails here with InvalidCastException instead of being shadow-copied.
			v1=(PersonalAdventureRoomData)stream.readDataSimpleNotNull();
			
			roomDataMapT.put(k1,v1);
		}
		
		// Counters again sit between the room and resident maps.
		levelLevel=stream.readInt();
		
		difficultyTypeOrderIndex=stream.readInt();
		
		completeLevelLevelNum=stream.readInt();
		
		//residentDataMap
		len=stream.readLen();
		if(residentDataMap!=null)
		{
			residentDataMap.clear();
			residentDataMap.ensureCapacity(len);
		}
		else
		{
			residentDataMap=new IntObjectMap<PersonalAdventureResidentData>(len);
		}
		
		IntObjectMap<PersonalAdventureResidentData> residentDataMapT=residentDataMap;
		
		for(int i2=len-1;i2>=0;--i2)
		{
			k2=stream.readInt();
			
			v2=(PersonalAdventureResidentData)stream.readDataSimpleNotNull();
			
			residentDataMapT.put(k2,v2);
		}
		
		//taskDataMap
		len=stream.readLen();
		if(taskDataMap!=null)
		{
			taskDataMap.clear();
			taskDataMap.ensureCapacity(len);
		}
		else
		{
			taskDataMap=new IntObjectMap<PersonalAdventureTaskData>(len);
		}
		
		IntObjectMap<PersonalAdventureTaskData> taskDataMapT=taskDataMap;
		
		for(int i3=len-1;i3>=0;--i3)
		{
			k3=stream.readInt();
			
			v3=(PersonalAdventureTaskData)stream.readDataSimpleNotNull();
			
			taskDataMapT.put(k3,v3);
		}
		
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull field for field, but nested values go through
		// writeDataSimpleNotNull and no object bracket is written.
		int k1;
		PersonalAdventureRoomData v1;
		int k2;
		PersonalAdventureResidentData v2;
		int k3;
		PersonalAdventureTaskData v3;
		
		//roomDataMap
		if(roomDataMap!=null)
		{
			stream.writeLen(roomDataMap.size());
			if(!roomDataMap.isEmpty())
			{
				int freeValue=roomDataMap.getFreeValue();
				int[] tables=roomDataMap.getKeys();
				PersonalAdventureRoomData[] values=roomDataMap.getValues();
				
				for(int i1=tables.Length-1;i1>=0;--i1)
				{
					if((k1=tables[i1])!=freeValue)
					{
						v1=values[i1];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataSimpleNotNull(v1);
						}
						else
						{
							nullObjError("roomDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("roomDataMap");
		}
		
		stream.writeInt(levelLevel);
		
		stream.writeInt(difficultyTypeOrderIndex);
		
		stream.writeInt(completeLevelLevelNum);
		
		//residentDataMap
		if(residentDataMap!=null)
		{
			stream.writeLen(residentDataMap.size());
			if(!residentDataMap.isEmpty())
			{
				int freeValue=residentDataMap.getFreeValue();
				int[] tables=residentDataMap.getKeys();
				PersonalAdventureResidentData[] values=residentDataMap.getValues();
				
				for(int i2=tables.Length-1;i2>=0;--i2)
				{
					if((k2=tables[i2])!=freeValue)
					{
						v2=values[i2];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeDataSimpleNotNull(v2);
						}
						else
						{
							nullObjError("residentDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("residentDataMap");
		}
		
		//taskDataMap
		if(taskDataMap!=null)
		{
			stream.writeLen(taskDataMap.size());
			if(!taskDataMap.isEmpty())
			{
				int freeValue=taskDataMap.getFreeValue();
				int[] tables=taskDataMap.getKeys();
				PersonalAdventureTaskData[] values=taskDataMap.getValues();
				
				for(int i3=tables.Length-1;i3>=0;--i3)
				{
					if((k3=tables[i3])!=freeValue)
					{
						v3=values[i3];
						
						stream.writeInt(k3);
						
						if(v3!=null)
						{
							stream.writeDataSimpleNotNull(v3);
						}
						else
						{
							nullObjError("taskDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("taskDataMap");
		}
		
	}

	/// <summary>
	/// 复制到(静态)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored, leaving this instance untouched.
		if(!(data is PersonalAdventureOneData))
			return;
		
		PersonalAdventureOneData mData=(PersonalAdventureOneData)data;
		
		// Assigns the source's map references, so afterwards both instances share the same three
		// map objects and a change made through either is seen by both.
		roomDataMap=mData.roomDataMap;
		
		levelLevel=mData.levelLevel;
		
		difficultyTypeOrderIndex=mData.difficultyTypeOrderIndex;
		
		completeLevelLevelNum=mData.completeLevelLevelNum;
		
		residentDataMap=mData.residentDataMap;
		
		taskDataMap=mData.taskDataMap;
		
	}

	/// <summary>
	/// 复制到
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PersonalAdventureOneData))
			return;
		
		PersonalAdventureOneData mData=(PersonalAdventureOneData)data;
		
		//roomDataMap
		if(mData.roomDataMap!=null)
		{
			// Deep copy: this instance keeps or creates its own map and refills it, never pointing
			// at the source's map.
			if(roomDataMap!=null)
			{
				roomDataMap.clear();
				roomDataMap.ensureCapacity(mData.roomDataMap.size());
			}
			else
			{
				roomDataMap=new IntObjectMap<PersonalAdventureRoomData>(mData.roomDataMap.size());
			}
			
			IntObjectMap<PersonalAdventureRoomData> roomDataMapT=roomDataMap;
			
			if(!mData.roomDataMap.isEmpty())
			{
				int freeValue=mData.roomDataMap.getFreeValue();
				int[] tables=mData.roomDataMap.getKeys();
				PersonalAdventureRoomData[] values=mData.roomDataMap.getValues();
				
				for(int i1=tables.Length-1;i1>=0;--i1)
				{
					int k1=tables[i1];
					
					if(k1!=freeValue)
					{
						PersonalAdventureRoomData v1=values[i1];
						PersonalAdventureRoomData v1U;
						
						if(v1!=null)
						{
							// Each element is cloned, so later edits to the copied records do not
							// reach the source.
							v1U=(PersonalAdventureRoomData)v1.clone();
						}
						else
						{
							v1U=null;
							nullObjError("roomDataMapU");
						}
						
						roomDataMapT.put(k1,v1U);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null as well, after nullObjError reports it.
			roomDataMap=null;
			nullObjError("roomDataMap");
		}
		
		// Ints are copied by value between the map steps, in layout order.
		levelLevel=mData.levelLevel;
		
		difficultyTypeOrderIndex=mData.difficultyTypeOrderIndex;
		
		completeLevelLevelNum=mData.completeLevelLevelNum;
		
		//residentDataMap
		if(mData.residentDataMap!=null)
		{
			if(residentDataMap!=null)
			{
				residentDataMap.clear();
				residentDataMap.ensureCapacity(mData.residentDataMap.size());
			}
			else
			{
				residentDataMap=new IntObjectMap<PersonalAdventureResidentData>(mData.residentDataMap.size());
			}
			
			IntObjectMap<PersonalAdventureResidentData> residentDataMapT=residentDataMap;
			
			if(!mData.residentDataMap.isEmpty())
			{
				int freeValue=mData.residentDataMap.getFreeValue();
				int[] tables=mData.residentDataMap.getKeys();
				PersonalAdventureResidentData[] values=mData.residentDataMap.getValues();
				
				for(int i2=tables.Length-1;i2>=0;--i2)
				{
					int k2=tables[i2];
					
					if(k2!=freeValue)
					{
						PersonalAdventureResidentData v2=values[i2];
						PersonalAdventureResidentData v2U;
						
						if(v2!=null)
						{
							v2U=(PersonalAdventureResidentData)v2.clone();
						}
						else
						{
							v2U=null;
							nullObjError("residentDataMapU");
						}
						
						residentDataMapT.put(k2,v2U);
					}
				}
			}
		}
		else
		{
			residentDataMap=null;
			nullObjError("residentDataMap");
		}
		
		//taskDataMap
		if(mData.taskDataMap!=null)
		{
			if(taskDataMap!=null)
			{
				taskDataMap.clear();
				taskDataMap.ensureCapacity(mData.taskDataMap.size());
			}
			else
			{
				taskDataMap=new IntObjectMap<PersonalAdventureTaskData>(mData.taskDataMap.size());
			}
			
			IntObjectMap<PersonalAdventureTaskData> taskDataMapT=taskDataMap;
			
			if(!mData.taskDataMap.isEmpty())
			{
				int freeValue=mData.taskDataMap.getFreeValue();
				int[] tables=mData.taskDataMap.getKeys();
				PersonalAdventureTaskData[] values=mData.taskDataMap.getValues();
				
				for(int i3=tables.Length-1;i3>=0;--i3)
				{
					int k3=tables[i3];
					
					if(k3!=freeValue)
					{
						PersonalAdventureTaskData v3=values[i3];
						PersonalAdventureTaskData v3U;
						
						if(v3!=null)
						{
							v3U=(PersonalAdventureTaskData)v3.clone();
						}
						else
						{
							v3U=null;
							nullObjError("taskDataMapU");
						}
						
						taskDataMapT.put(k3,v3U);
					}
				}
			}
		}
		else
		{
			taskDataMap=null;
			nullObjError("taskDataMap");
		}
		
	}

	/// <summary>
	/// 是否数据一致(典型相等判定,用于推送数据判定)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unconditional: data must be a PersonalAdventureOneData, or an
		// InvalidCastException results.
		PersonalAdventureOneData mData=(PersonalAdventureOneData)data;
		
		//roomDataMap
		if(mData.roomDataMap!=null)
		{
			if(roomDataMap==null)
				return false;
			// Unequal sizes return false at once; the loop then looks up each of this map's keys
			// in the other map.
			if(roomDataMap.size()!=mData.roomDataMap.size())
				return false;
			
			IntObjectMap<PersonalAdventureRoomData> aRoomDataMap=mData.roomDataMap;
			
			if(!roomDataMap.isEmpty())
			{
				int freeValue=roomDataMap.getFreeValue();
				int[] tables=roomDataMap.getKeys();
				PersonalAdventureRoomData[] values=roomDataMap.getValues();
				
				for(int i1=tables.Length-1;i1>=0;--i1)
				{
					int k1=tables[i1];
					
					if(k1!=freeValue)
					{
						PersonalAdventureRoomData v1=values[i1];
						// get supplies the other map's value for the same key; both null counts as
						// a match, exactly one null as a mismatch, and two non-null values are
						// compared with dataEquals.
						PersonalAdventureRoomData ov1=aRoomDataMap.get(k1);
						
						if(ov1!=null)
						{
							if(v1==null)
								return false;
							if(!v1.dataEquals(ov1))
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
		else if(roomDataMap!=null)
			return false;
		
		// Scalars are compared by value in the same order as the serialized layout.
		if(levelLevel!=mData.levelLevel)
			return false;
		
		if(difficultyTypeOrderIndex!=mData.difficultyTypeOrderIndex)
			return false;
		
		if(completeLevelLevelNum!=mData.completeLevelLevelNum)
			return false;
		
		//residentDataMap
		if(mData.residentDataMap!=null)
		{
			if(residentDataMap==null)
				return false;
			if(residentDataMap.size()!=mData.residentDataMap.size())
				return false;
			
			IntObjectMap<PersonalAdventureResidentData> aResidentDataMap=mData.residentDataMap;
			
			if(!residentDataMap.isEmpty())
			{
				int freeValue=residentDataMap.getFreeValue();
				int[] tables=residentDataMap.getKeys();
				PersonalAdventureResidentData[] values=residentDataMap.getValues();
				
				for(int i2=tables.Length-1;i2>=0;--i2)
				{
					int k2=tables[i2];
					
					if(k2!=freeValue)
					{
						PersonalAdventureResidentData v2=values[i2];
						PersonalAdventureResidentData ov2=aResidentDataMap.get(k2);
						
						if(ov2!=null)
						{
							if(v2==null)
								return false;
							if(!v2.dataEquals(ov2))
								return false;
						}
						else
						{
							if(v2!=null)
								return false;
						}
					}
				}
			}
		}
		else if(residentDataMap!=null)
			return false;
		
		//taskDataMap
		if(mData.taskDataMap!=null)
		{
			if(taskDataMap==null)
				return false;
			if(taskDataMap.size()!=mData.taskDataMap.size())
				return false;
			
			IntObjectMap<PersonalAdventureTaskData> aTaskDataMap=mData.taskDataMap;
			
			if(!taskDataMap.isEmpty())
			{
				int freeValue=taskDataMap.getFreeValue();
				int[] tables=taskDataMap.getKeys();
				PersonalAdventureTaskData[] values=taskDataMap.getValues();
				
				for(int i3=tables.Length-1;i3>=0;--i3)
				{
					int k3=tables[i3];
					
					if(k3!=freeValue)
					{
						PersonalAdventureTaskData v3=values[i3];
						PersonalAdventureTaskData ov3=aTaskDataMap.get(k3);
						
						if(ov3!=null)
						{
							if(v3==null)
								return false;
							if(!v3.dataEquals(ov3))
								return false;
						}
						else
						{
							if(v3!=null)
								return false;
						}
					}
				}
			}
		}
		else if(taskDataMap!=null)
			return false;
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//roomDataMap
		writer.writeTabs();
		// Prints name:Map<int,Type>, then for a non-null map the size in parentheses, a newline
		// and a braced block of key:value lines; a null map prints =null instead. Two rooms, for
		// instance, give roomDataMap:Map<int,PersonalAdventureRoomData>(2) followed by the block.
		writer.sb.Append("roomDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,PersonalAdventureRoomData>");
		//roomDataMap
		if(roomDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(roomDataMap.size());
			writer.sb.Append(')');
			//换行
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!roomDataMap.isEmpty())
			{
				int freeValue=roomDataMap.getFreeValue();
				int[] tables=roomDataMap.getKeys();
				PersonalAdventureRoomData[] values=roomDataMap.getValues();
				
				for(int i1=tables.Length-1;i1>=0;--i1)
				{
					int k1=tables[i1];
					
					if(k1!=freeValue)
					{
						// Entries appear in descending slot order, the same walk the writers use.
						PersonalAdventureRoomData v1=values[i1];
						//key
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{
							// A null element prints a placeholder rather than being skipped, so
							// the block still has one line per entry.
							writer.sb.Append("PersonalAdventureRoomData=null");
						}
						//换行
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
		//换行
		writer.writeEnter();
		//levelLevel
		writer.writeTabs();
		// Plain ints print as name:value, for example levelLevel:3.
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		//换行
		writer.writeEnter();
		//difficultyTypeOrderIndex
		writer.writeTabs();
		writer.sb.Append("difficultyTypeOrderIndex");
		writer.sb.Append(':');
		writer.sb.Append(difficultyTypeOrderIndex);
		//换行
		writer.writeEnter();
		//completeLevelLevelNum
		writer.writeTabs();
		writer.sb.Append("completeLevelLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(completeLevelLevelNum);
		//换行
		writer.writeEnter();
		//residentDataMap
		writer.writeTabs();
		writer.sb.Append("residentDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,PersonalAdventureResidentData>");
		//residentDataMap
		if(residentDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(residentDataMap.size());
			writer.sb.Append(')');
			//换行
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!residentDataMap.isEmpty())
			{
				int freeValue=residentDataMap.getFreeValue();
				int[] tables=residentDataMap.getKeys();
				PersonalAdventureResidentData[] values=residentDataMap.getValues();
				
				for(int i2=tables.Length-1;i2>=0;--i2)
				{
					int k2=tables[i2];
					
					if(k2!=freeValue)
					{
						PersonalAdventureResidentData v2=values[i2];
						//key
						writer.writeTabs();
						writer.sb.Append(k2);
						writer.sb.Append(':');
						if(v2!=null)
						{
							v2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PersonalAdventureResidentData=null");
						}
						//换行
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
		//换行
		writer.writeEnter();
		//taskDataMap
		writer.writeTabs();
		writer.sb.Append("taskDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,PersonalAdventureTaskData>");
		//taskDataMap
		if(taskDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(taskDataMap.size());
			writer.sb.Append(')');
			//换行
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!taskDataMap.isEmpty())
			{
				int freeValue=taskDataMap.getFreeValue();
				int[] tables=taskDataMap.getKeys();
				PersonalAdventureTaskData[] values=taskDataMap.getValues();
				
				for(int i3=tables.Length-1;i3>=0;--i3)
				{
					int k3=tables[i3];
					
					if(k3!=freeValue)
					{
						PersonalAdventureTaskData v3=values[i3];
						//key
						writer.writeTabs();
						writer.sb.Append(k3);
						writer.sb.Append(':');
						if(v3!=null)
						{
							v3.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PersonalAdventureTaskData=null");
						}
						//换行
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
		//换行
		writer.writeEnter();
	}

	/// <summary>
	/// Gives the three maps empty instances so the writers, which report null maps, have something
	/// to serialize; the int counters keep their current values.
	/// </summary>
	public override void initDefault()
	{
		roomDataMap=new IntObjectMap<PersonalAdventureRoomData>();
		residentDataMap=new IntObjectMap<PersonalAdventureResidentData>();
		taskDataMap=new IntObjectMap<PersonalAdventureTaskData>();
	}

	/// <summary>
	/// 回收自身
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the map references and zeros the counters, so the object holds no state until
		// initDefault or a read fills it again.
		roomDataMap=null;
		levelLevel=0;
		difficultyTypeOrderIndex=0;
		completeLevelLevelNum=0;
		residentDataMap=null;
		taskDataMap=null;
	}
}
