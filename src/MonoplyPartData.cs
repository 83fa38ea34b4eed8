/*
 * Stores one play state (a position, a list of cell entries, map and task IDs, point and loop
 * counters, a reward record, a set of rewarded point nodes and an int-to-int collection map) and
 * moves it between memory, a binary stream and text. Each read method must consume fields in
 * exactly the order its matching writer emits them: position, cubeList, mapId, accPoints,
 * stepPoints, loopNum, activityOpenLv, loopReward, loopAccNum, lvIndex, pointsRewarded,
 * collectorItemMap, currTaskId. Reads and deep copies clear and refill collections that already
 * exist. initDefault supplies the non-null members the writers expect, and toRelease resets
 * everything to zero or null.
 */
using ShineEngine;

/// <summary>
/// 大富翁-玩法数据(server->client)(form:DataMaker)
/// </summary>
public class MonoplyPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13166;

	/// <summary>
	/// 位置
	/// </summary>
	public int position;
	/// <summary>
	/// 格子:骰子数量*2
	/// </summary>
	public SList<MillionaireCubeData> cubeList;
	
	/// <summary>
	/// 地图Id
	/// </summary>
	public int mapId;
	
	/// <summary>
	/// 累计点数
	/// </summary>
	public long accPoints;
	
	/// <summary>
	/// 当前步数点数
	/// </summary>
	public long stepPoints;
	
	/// <summary>
	/// 当前环数
	/// </summary>
	public int loopNum;
	
	/// <summary>
	/// 开放等级
	/// </summary>
	public int activityOpenLv;
	
	/// <summary>
	/// 一环奖励
	/// </summary>
	public DIntData loopReward;
	
	/// <summary>
	/// 已累计一环
	/// </summary>
	public int loopAccNum;
	
	/// <summary>
	/// 当前难度的索引(从0开始 , 对应表里面的level)
	/// </summary>
	public int lvIndex;
	
	/// <summary>
	/// 奖励节点数组(达到点数奖励已发)
	/// </summary>
	public IntSet pointsRewarded;
	
	/// <summary>
	/// 收集物映射表
	/// </summary>
	public IntIntMap collectorItemMap;
	
	/// <summary>
	/// 当前任务ID(已完成)
	/// </summary>
	public int currTaskId;
	
	/// <summary>
	/// Copies the class constant into the inherited _dataID so every instance carries its type ID;
	/// the collections and loopReward stay null until initDefault, a read or a copy fills them.
	/// </summary>
	public MonoplyPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns the class name as a literal string rather than through reflection.
	/// </summary>
	public override string getDataClassName()
	{
		return "MonoplyPartData";
	}
	
	/// <summary>
	/// 从流中读取(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj returns a length that is handed back to endReadObj at the end; every field
		// read between the two calls follows the write order of toWriteBytesFull.
		int stream_objLen=stream.startReadObj();
		
		position=stream.readInt();
		
		int len;
		
		// The element count comes first; an existing list is cleared and pre-sized so its storage
		// is reused, otherwise a fresh list is made.
		len=stream.readLen();
		if(cubeList!=null)
		{
			cubeList.clear();
			cubeList.ensureCapacity(len);
		}
		else
		{
			cubeList=new SList<MillionaireCubeData>();
		}
		
		SList<MillionaireCubeData> cubeList_values=this.cubeList;
		// The loop only counts down len times; each element is appended, so stream order is kept.
		// Example: written as A,B,C, len is 3 and add runs for A, then B, then C.
		for(int cubeList_i=len-1;cubeList_i >= 0;--cubeList_i)
		{
			MillionaireCubeData cubeList_v;
			BaseData data=stream.readDataFullNotNull();
			if(data!=null)
			{
				// When the object read is a MillionaireCubeData or a subclass of it, it is used as
				// is without copying.
				if(data is MillionaireCubeData)
				{
					cubeList_v=(MillionaireCubeData)data;
				}
				else
				{
					// Otherwise a new MillionaireCubeData is filled by shadowCopy;
					// throwTypeReadError is called first when the read type is not a base type of
					// MillionaireCubeData, that is when IsAssignableFrom is false.
					cubeList_v=new MillionaireCubeData();
					if(!data.GetType().IsAssignableFrom(typeof(MillionaireCubeData)))
					{
						stream.throwTypeReadError(typeof(MillionaireCubeData),data.GetType());
					}
					cubeList_v.shadowCopy(data);
				}
			}
			else
			{
				// A null from the stream becomes a null list entry, which the writers hand to
				// nullObjError.
				cubeList_v=null;
			}
			cubeList_values.add(cubeList_v);
		}
		
		mapId=stream.readInt();
		
		accPoints=stream.readLong();
		
		stepPoints=stream.readLong();
		
		loopNum=stream.readInt();
		
		activityOpenLv=stream.readInt();
		
		// loopReward is always replaced by a freshly created object, unlike the collections, which
		// are reused; the cast requires that createData returns a DIntData for this argument.
		loopReward=(DIntData)stream.createData(1);
		loopReward.readBytesFull(stream);
		
		loopAccNum=stream.readInt();
		
		lvIndex=stream.readInt();
		
		int pointsRewarded_size;
		IntSet pointsRewarded_values;
		// Set size first, then that many ints; an existing set is cleared and pre-sized, a missing
		// one is created with default capacity.
		pointsRewarded_size=stream.readLen();
		if(pointsRewarded!=null)
		{
			pointsRewarded.clear();
			pointsRewarded.ensureCapacity(pointsRewarded_size);
		}
		else
		{
			pointsRewarded=new IntSet();
		}
		pointsRewarded_values=pointsRewarded;
		for(int pointsRewarded_i=pointsRewarded_size-1;pointsRewarded_i >= 0;--pointsRewarded_i)
		{
			int pointsRewarded_v;
			pointsRewarded_v=stream.readInt();
			pointsRewarded_values.add(pointsRewarded_v);
		}
			
		int collectorItemMap_size;
		IntIntMap collectorItemMap_values;
		// Each entry is a key int followed by a value int; a missing map is created with the read
		// size as its capacity, while an existing one is cleared and grown.
		collectorItemMap_size=stream.readLen();
		if(collectorItemMap!=null)
		{
			collectorItemMap.clear();
			collectorItemMap.ensureCapacity(collectorItemMap_size);
		}
		else
		{
			collectorItemMap=new IntIntMap(collectorItemMap_size);
		}
		collectorItemMap_values=collectorItemMap;
		for(int collectorItemMap_i=collectorItemMap_size-1;collectorItemMap_i >= 0;--collectorItemMap_i)
		{
			int collectorItemMap_v;
			int collectorItemMap_k;
			collectorItemMap_k=stream.readInt();
			collectorItemMap_v=stream.readInt();
			collectorItemMap_values.put(collectorItemMap_k,collectorItemMap_v);
		}
			
		currTaskId=stream.readInt();
		
		// Closes the object with the length from startReadObj; currTaskId must stay the last field
		// to match the writer.
		stream.endReadObj(stream_objLen);
	}
	
	/// <summary>
	/// 写到流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// startWriteObj returns the position that endWriteObj takes, bracketing all fields written
		// in between.
		int stream_lenPos=stream.startWriteObj();
		
		stream.writeInt(position);
		
		// Writes the length, then each element in index order through writeDataFullNotNull; a null
		// list or null element goes to nullObjError instead of being written.
		if(cubeList!=null)
		{
			stream.writeLen(cubeList.size());
			
			if(!cubeList.isEmpty())
			{
				MillionaireCubeData[] cubeList_values=cubeList.getValues();
				MillionaireCubeData cubeList_v;
				// The loop is bounded by the list's own length(), so only the used part of the
				// array from getValues is read.
				for(int cubeList_i=0,cubeList_len=cubeList.length();cubeList_i<cubeList_len;++cubeList_i)
				{
					cubeList_v=cubeList_values[cubeList_i];
					if(cubeList_v!=null)
					{
						stream.writeDataFullNotNull(cubeList_v);
					}
					else
					{
						nullObjError("cubeListV");
					}
				}
			}
		}
		else
		{
			nullObjError("cubeList");
		}
		
		stream.writeInt(mapId);
		
		stream.writeLong(accPoints);
		
		stream.writeLong(stepPoints);
		
		stream.writeInt(loopNum);
		
		stream.writeInt(activityOpenLv);
		
		// loopReward writes its own fields in full form right after activityOpenLv; the reader
		// rebuilds it with readBytesFull at the same point.
		if(loopReward!=null)
		{
			loopReward.writeBytesFull(stream);
		}
		else
		{
			nullObjError("loopReward");
		}
		
		stream.writeInt(loopAccNum);
		
		stream.writeInt(lvIndex);
		
		if(pointsRewarded!=null)
		{
			stream.writeLen(pointsRewarded.size());
			
			if(!pointsRewarded.isEmpty())
			{
				int pointsRewarded_v;
				// getKeys returns the raw slot array; slots equal to getFreeValue hold no member
				// and are skipped, so only members follow the length. Example: slots
				// [free,7,free,3] with size 2 write 3 and then 7.
				int pointsRewarded_fv=pointsRewarded.getFreeValue();
				int[] pointsRewarded_keys=pointsRewarded.getKeys();
				for(int pointsRewarded_i=pointsRewarded_keys.Length-1;pointsRewarded_i >= 0;--pointsRewarded_i)
				{
					if((pointsRewarded_v=pointsRewarded_keys[pointsRewarded_i])!=pointsRewarded_fv)
					{
						stream.writeInt(pointsRewarded_v);
					}
				}
			}
		}
		else
		{
			nullObjError("pointsRewarded");
		}
		
		if(collectorItemMap!=null)
		{
			stream.writeLen(collectorItemMap.size());
			
			if(!collectorItemMap.isEmpty())
			{
				int collectorItemMap_k;
				int collectorItemMap_fv=collectorItemMap.getFreeValue();
				// Keys and values share slot indexes; a slot is written as key then value only
				// when its key is not the free value. Example: keys [5,free] and values [9,0]
				// write 5 then 9.
				int[] collectorItemMap_keys=collectorItemMap.getKeys();
				int[] collectorItemMap_values=collectorItemMap.getValues();
				int collectorItemMap_v;
				for(int collectorItemMap_i=collectorItemMap_keys.Length-1;collectorItemMap_i >= 0;--collectorItemMap_i)
				{
					if((collectorItemMap_k=collectorItemMap_keys[collectorItemMap_i])!=collectorItemMap_fv)
					{
						collectorItemMap_v=collectorItemMap_values[collectorItemMap_i];
						stream.writeInt(collectorItemMap_k);
						stream.writeInt(collectorItemMap_v);
					}
				}
			}
		}
		else
		{
			nullObjError("collectorItemMap");
		}
		
		stream.writeInt(currTaskId);
		
		// Closes the object at the position saved by startWriteObj, after currTaskId as the last
		// field.
		stream.endWriteObj(stream_lenPos);
	}
	
	/// <summary>
	/// 从流中读取(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no startReadObj/endReadObj bracket and mirrors toWriteBytesSimple
		// field for field; nested data uses the simple readers too.
		position=stream.readInt();
		
		int len;
		
		len=stream.readLen();
		if(cubeList!=null)
		{
			cubeList.clear();
			cubeList.ensureCapacity(len);
		}
		else
		{
			cubeList=new SList<MillionaireCubeData>();
		}
		
		SList<MillionaireCubeData> cubeList_values=this.cubeList;
		for(int cubeList_i=len-1;cubeList_i >= 0;--cubeList_i)
		{
			MillionaireCubeData cubeList_v;
			// Elements are cast straight from readDataSimpleNotNull, so an object of another type
			// raises InvalidCastException; there is no shadow-copy path as in the full read.
			cubeList_v=(MillionaireCubeData)stream.readDataSimpleNotNull();
			cubeList_values.add(cubeList_v);
		}
		
		mapId=stream.readInt();
		
		accPoints=stream.readLong();
		
		stepPoints=stream.readLong();
		
		loopNum=stream.readInt();
		
		activityOpenLv=stream.readInt();
		
		loopReward=(DIntData)stream.createData(1);
		// loopReward is rebuilt with readBytesSimple, matching writeBytesSimple in
		// toWriteBytesSimple.
		loopReward.readBytesSimple(stream);
		
		loopAccNum=stream.readInt();
		
		lvIndex=stream.readInt();
		
		int pointsRewarded_size;
		IntSet pointsRewarded_values;
		pointsRewarded_size=stream.readLen();
		if(pointsRewarded!=null)
		{
			pointsRewarded.clear();
			pointsRewarded.ensureCapacity(pointsRewarded_size);
		}
		else
		{
			pointsRewarded=new IntSet();
		}
		pointsRewarded_values=pointsRewarded;
		for(int pointsRewarded_i=pointsRewarded_size-1;pointsRewarded_i >= 0;--pointsRewarded_i)
		{
			int pointsRewarded_v;
			pointsRewarded_v=stream.readInt();
			pointsRewarded_values.add(pointsRewarded_v);
		}
			
		int collectorItemMap_size;
		IntIntMap collectorItemMap_values;
		collectorItemMap_size=stream.readLen();
		if(collectorItemMap!=null)
		{
			collectorItemMap.clear();
			collectorItemMap.ensureCapacity(collectorItemMap_size);
		}
		else
		{
			collectorItemMap=new IntIntMap(collectorItemMap_size);
		}
		collectorItemMap_values=collectorItemMap;
		for(int collectorItemMap_i=collectorItemMap_size-1;collectorItemMap_i >= 0;--collectorItemMap_i)
		{
			int collectorItemMap_v;
			int collectorItemMap_k;
			collectorItemMap_k=stream.readInt();
			collectorItemMap_v=stream.readInt();
			collectorItemMap_values.put(collectorItemMap_k,collectorItemMap_v);
		}
			
		currTaskId=stream.readInt();
		
	}
	
	/// <summary>
	/// 写到流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same field order as the full writer but with no object bracket, and cube entries and
		// loopReward use their simple writers.
		stream.writeInt(position);
		
		if(cubeList!=null)
		{
			stream.writeLen(cubeList.size());
			
			if(!cubeList.isEmpty())
			{
				MillionaireCubeData[] cubeList_values=cubeList.getValues();
				MillionaireCubeData cubeList_v;
				for(int cubeList_i=0,cubeList_len=cubeList.length();cubeList_i<cubeList_len;++cubeList_i)
				{
					cubeList_v=cubeList_values[cubeList_i];
					if(cubeList_v!=null)
					{
						stream.writeDataSimpleNotNull(cubeList_v);
					}
					else
					{
						nullObjError("cubeListV");
					}
				}
			}
		}
		else
		{
			nullObjError("cubeList");
		}
		
		stream.writeInt(mapId);
		
		stream.writeLong(accPoints);
		
		stream.writeLong(stepPoints);
		
		stream.writeInt(loopNum);
		
		stream.writeInt(activityOpenLv);
		
		if(loopReward!=null)
		{
			loopReward.writeBytesSimple(stream);
		}
		else
		{
			nullObjError("loopReward");
		}
		
		stream.writeInt(loopAccNum);
		
		stream.writeInt(lvIndex);
		
		if(pointsRewarded!=null)
		{
			stream.writeLen(pointsRewarded.size());
			
			if(!pointsRewarded.isEmpty())
			{
				int pointsRewarded_v;
				int pointsRewarded_fv=pointsRewarded.getFreeValue();
				int[] pointsRewarded_keys=pointsRewarded.getKeys();
				for(int pointsRewarded_i=pointsRewarded_keys.Length-1;pointsRewarded_i >= 0;--pointsRewarded_i)
				{
					if((pointsRewarded_v=pointsRewarded_keys[pointsRewarded_i])!=pointsRewarded_fv)
					{
						stream.writeInt(pointsRewarded_v);
					}
				}
			}
		}
		else
		{
			nullObjError("pointsRewarded");
		}
		
		if(collectorItemMap!=null)
		{
			stream.writeLen(collectorItemMap.size());
			
			if(!collectorItemMap.isEmpty())
			{
				int collectorItemMap_k;
				int collectorItemMap_fv=collectorItemMap.getFreeValue();
				int[] collectorItemMap_keys=collectorItemMap.getKeys();
				int[] collectorItemMap_values=collectorItemMap.getValues();
				int collectorItemMap_v;
				for(int collectorItemMap_i=collectorItemMap_keys.Length-1;collectorItemMap_i >= 0;--collectorItemMap_i)
				{
					if((collectorItemMap_k=collectorItemMap_keys[collectorItemMap_i])!=collectorItemMap_fv)
					{
						collectorItemMap_v=collectorItemMap_values[collectorItemMap_i];
						stream.writeInt(collectorItemMap_k);
						stream.writeInt(collectorItemMap_v);
					}
				}
			}
		}
		else
		{
			nullObjError("collectorItemMap");
		}
		
		stream.writeInt(currTaskId);
		
	}
	
	/// <summary>
	/// 复制(浅拷,同引用,不同础)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored and leaves this object unchanged.
		if(!(data is MonoplyPartData))
			return;
		
		MonoplyPartData mainData=(MonoplyPartData)data;
		
		position=mainData.position;
		
		// Collections and loopReward are shared by reference, so later changes made through either
		// object show in both.
		cubeList=mainData.cubeList;
		
		mapId=mainData.mapId;
		
		accPoints=mainData.accPoints;
		
		stepPoints=mainData.stepPoints;
		
		loopNum=mainData.loopNum;
		
		activityOpenLv=mainData.activityOpenLv;
		
		loopReward=mainData.loopReward;
		
		loopAccNum=mainData.loopAccNum;
		
		lvIndex=mainData.lvIndex;
		
		pointsRewarded=mainData.pointsRewarded;
		
		collectorItemMap=mainData.collectorItemMap;
		
		currTaskId=mainData.currTaskId;
		
	}
	
	/// <summary>
	/// 复制(深拷)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// A source of another type is ignored and leaves this object unchanged.
		if(!(data is MonoplyPartData))
			return;
		
		MonoplyPartData mainData=(MonoplyPartData)data;
		
		position=mainData.position;
		
		// An existing list here is cleared and reused; each element is cloned so the copy shares
		// no cube entries with the source.
		if(mainData.cubeList!=null)
		{
			if(cubeList!=null)
			{
				cubeList.clear();
				cubeList.ensureCapacity(mainData.cubeList.size());
			}
			else
			{
				cubeList=new SList<MillionaireCubeData>();
			}
			SList<MillionaireCubeData> cubeListT=cubeList;
			if(!mainData.cubeList.isEmpty())
			{
				MillionaireCubeData[] cubeList_values=mainData.cubeList.getValues();
				MillionaireCubeData cubeList_v;
				for(int cubeList_i=0,cubeList_len=mainData.cubeList.length();cubeList_i<cubeList_len;++cubeList_i)
				{
					cubeList_v=cubeList_values[cubeList_i];
					MillionaireCubeData cubeList_v2;
					if(cubeList_v!=null)
					{
						cubeList_v2=(MillionaireCubeData)cubeList_v.clone();
					}
					else
					{
						// A null source element is reported through nullObjError and the same slot
						// in this list is given null.
						cubeList_v2=null;
						nullObjError("cubeListU");
					}
					
					cubeListT.add(cubeList_v2);
				}
			}
		}
		else
		{
			// A null source list makes this list null too before nullObjError is called.
			cubeList=null;
			nullObjError("cubeList");
		}
		
		mapId=mainData.mapId;
		
		accPoints=mainData.accPoints;
		
		stepPoints=mainData.stepPoints;
		
		loopNum=mainData.loopNum;
		
		activityOpenLv=mainData.activityOpenLv;
		
		if(mainData.loopReward!=null)
		{
			// loopReward is always a new object from BytesControl.createData filled by copy, never
			// the source's instance.
			loopReward=(DIntData)BytesControl.createData(1);
			loopReward.copy(mainData.loopReward);
		}
		else
		{
			loopReward=null;
			nullObjError("loopReward");
		}
		
		loopAccNum=mainData.loopAccNum;
		
		lvIndex=mainData.lvIndex;
		
		if(mainData.pointsRewarded!=null)
		{
			if(pointsRewarded!=null)
			{
				pointsRewarded.clear();
				pointsRewarded.ensureCapacity(mainData.pointsRewarded.size());
			}
			else
			{
				pointsRewarded=new IntSet();
			}
			IntSet pointsRewardedT=pointsRewarded;
			if(!mainData.pointsRewarded.isEmpty())
			{
				int pointsRewarded_v;
				// Members are read from the source's slot array, skipping free-value slots, and
				// added into this object's own set.
				int pointsRewarded_fv=mainData.pointsRewarded.getFreeValue();
				int[] pointsRewarded_keys=mainData.pointsRewarded.getKeys();
				for(int pointsRewarded_i=pointsRewarded_keys.Length-1;pointsRewarded_i >= 0;--pointsRewarded_i)
				{
					if((pointsRewarded_v=pointsRewarded_keys[pointsRewarded_i])!=pointsRewarded_fv)
					{
						int pointsRewarded_v2;
						pointsRewarded_v2=pointsRewarded_v;
						pointsRewardedT.add(pointsRewarded_v2);
					}
				}
			}
		}
		else
		{
			pointsRewarded=null;
			nullObjError("pointsRewarded");
		}
		
		if(mainData.collectorItemMap!=null)
		{
			if(collectorItemMap!=null)
			{
				collectorItemMap.clear();
				collectorItemMap.ensureCapacity(mainData.collectorItemMap.size());
			}
			else
			{
				// A missing map is created with the source's size as its capacity.
				collectorItemMap=new IntIntMap(mainData.collectorItemMap.size());
			}
			IntIntMap collectorItemMapT=collectorItemMap;
			if(!mainData.collectorItemMap.isEmpty())
			{
				int collectorItemMap_k;
				int collectorItemMap_fv=mainData.collectorItemMap.getFreeValue();
				int[] collectorItemMap_keys=mainData.collectorItemMap.getKeys();
				int[] collectorItemMap_values=mainData.collectorItemMap.getValues();
				int collectorItemMap_v;
				for(int collectorItemMap_i=collectorItemMap_keys.Length-1;collectorItemMap_i >= 0;--collectorItemMap_i)
				{
					if((collectorItemMap_k=collectorItemMap_keys[collectorItemMap_i])!=collectorItemMap_fv)
					{
						collectorItemMap_v=collectorItemMap_values[collectorItemMap_i];
						int collectorItemMap_k2;
						collectorItemMap_k2=collectorItemMap_k;
						int collectorItemMap_v2;
						collectorItemMap_v2=collectorItemMap_v;
						collectorItemMapT.put(collectorItemMap_k2,collectorItemMap_v2);
					}
				}
			}
		}
		else
		{
			collectorItemMap=null;
			nullObjError("collectorItemMap");
		}
		
		currTaskId=mainData.currTaskId;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so the argument must be a MonoplyPartData; fields are
		// compared in write order and the first difference returns false.
		MonoplyPartData mainData=(MonoplyPartData)data;
		
		if(position!=mainData.position)
		{
			return false;
		}
		
		// Null collections match only when both are null; lists must match in size and element by
		// element in index order through dataEquals.
		if(mainData.cubeList!=null)
		{
			if(cubeList==null)
			{
				return false;
			}
			if(cubeList.size()!=mainData.cubeList.size())
			{
				return false;
			}
			SList<MillionaireCubeData> cubeListT=cubeList;
			SList<MillionaireCubeData> cubeListO=mainData.cubeList;
			int cubeList_len=cubeListT.size();
			MillionaireCubeData cubeList_v1;
			MillionaireCubeData cubeList_v2;
			for(int cubeList_i=0;cubeList_i<cubeList_len;++cubeList_i)
			{
				cubeList_v1=cubeListT.get(cubeList_i);
				cubeList_v2=cubeListO.get(cubeList_i);
				
				if(cubeList_v2!=null)
				{
					if(cubeList_v1==null)
					{
						return false;
					}
					if(!cubeList_v1.dataEquals(cubeList_v2))
					{
						return false;
					}
				}
				else if(cubeList_v1!=null)
				{
					return false;
				}
			}
		}
		else if(cubeList!=null)
		{
			return false;
		}
		
		if(mapId!=mainData.mapId)
		{
			return false;
		}
		
		if(accPoints!=mainData.accPoints)
		{
			return false;
		}
		
		if(stepPoints!=mainData.stepPoints)
		{
			return false;
		}
		
		if(loopNum!=mainData.loopNum)
		{
			return false;
		}
		
		if(activityOpenLv!=mainData.activityOpenLv)
		{
			return false;
		}
		
		if(mainData.loopReward!=null)
		{
			if(loopReward==null)
			{
				return false;
			}
			if(!loopReward.dataEquals(mainData.loopReward))
			{
				return false;
			}
		}
		else if(loopReward!=null)
		{
			return false;
		}
		
		if(loopAccNum!=mainData.loopAccNum)
		{
			return false;
		}
		
		if(lvIndex!=mainData.lvIndex)
		{
			return false;
		}
		
		if(mainData.pointsRewarded!=null)
		{
			if(pointsRewarded==null)
			{
				return false;
			}
			if(pointsRewarded.size()!=mainData.pointsRewarded.size())
			{
				return false;
			}
			IntSet pointsRewardedO=mainData.pointsRewarded;
			// Equal sizes plus every member of this set being in the other means both hold the
			// same members. Example: {3,7} against {7,3} is equal; {3,7} against {3,8} fails on 7.
			if(!pointsRewarded.isEmpty())
			{
				int pointsRewarded_v;
				int pointsRewarded_fv=pointsRewarded.getFreeValue();
				int[] pointsRewarded_keys=pointsRewarded.getKeys();
				for(int pointsRewarded_i=pointsRewarded_keys.Length-1;pointsRewarded_i >= 0;--pointsRewarded_i)
				{
					if((pointsRewarded_v=pointsRewarded_keys[pointsRewarded_i])!=pointsRewarded_fv)
					{
						int pointsRewarded_v2;
						if((!pointsRewardedO.contains((pointsRewarded_v2=pointsRewarded_v))))
						{
							return false;
						}
					}
				}
			}
		}
		else if(pointsRewarded!=null)
		{
			return false;
		}
		
		if(mainData.collectorItemMap!=null)
		{
			if(collectorItemMap==null)
			{
				return false;
			}
			if(collectorItemMap.size()!=mainData.collectorItemMap.size())
			{
				return false;
			}
			IntIntMap collectorItemMapO=mainData.collectorItemMap;
			if(!collectorItemMap.isEmpty())
			{
				int collectorItemMap_k;
				int collectorItemMap_fv=collectorItemMap.getFreeValue();
				int[] collectorItemMap_keys=collectorItemMap.getKeys();
				int[] collectorItemMap_values=collectorItemMap.getValues();
				int collectorItemMap_v;
				for(int collectorItemMap_i=collectorItemMap_keys.Length-1;collectorItemMap_i >= 0;--collectorItemMap_i)
				{
					if((collectorItemMap_k=collectorItemMap_keys[collectorItemMap_i])!=collectorItemMap_fv)
					{
						collectorItemMap_v=collectorItemMap_values[collectorItemMap_i];
						int collectorItemMap_v3;
						// A key matches only if the other map contains it and maps it to the same
						// value; checking contains as well keeps an absent key from matching on
						// whatever get returns for it.
						if((collectorItemMap_v!=(collectorItemMap_v3=collectorItemMapO.get(collectorItemMap_k))) || !collectorItemMapO.contains(collectorItemMap_k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(collectorItemMap!=null)
		{
			return false;
		}
		
		if(currTaskId!=mainData.currTaskId)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写到数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each scalar becomes one tabbed line of name:value, so a position of 4 prints as
		// position:4.
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("cubeList");
		writer.sb.Append(':');
		// Collections print a type tag, then either the count in parentheses with a braced block
		// of entries, or =null; list entries are prefixed with their index, such as 0: followed by
		// the entry's own text.
		writer.sb.Append("List<MillionaireCubeData>");
		if(cubeList!=null)
		{
			SList<MillionaireCubeData> cubeList_list=cubeList;
			int cubeList_len=cubeList_list.size();
			writer.sb.Append('(');
			writer.sb.Append(cubeList_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			MillionaireCubeData cubeList_v;
			for(int cubeList_i=0;cubeList_i<cubeList_len;++cubeList_i)
			{
				cubeList_v=cubeList_list.get(cubeList_i);
				
				writer.writeTabs();
				writer.sb.Append(cubeList_i);
				writer.sb.Append(':');
				if(cubeList_v!=null)
				{
					cubeList_v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MillionaireCubeData=null");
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
		
		writer.writeTabs();
		writer.sb.Append("mapId");
		writer.sb.Append(':');
		writer.sb.Append(mapId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("accPoints");
		writer.sb.Append(':');
		writer.sb.Append(accPoints);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("stepPoints");
		writer.sb.Append(':');
		writer.sb.Append(stepPoints);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopNum");
		writer.sb.Append(':');
		writer.sb.Append(loopNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("activityOpenLv");
		writer.sb.Append(':');
		writer.sb.Append(activityOpenLv);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopReward");
		writer.sb.Append(':');
		if(loopReward!=null)
		{
			loopReward.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DIntData=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopAccNum");
		writer.sb.Append(':');
		writer.sb.Append(loopAccNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lvIndex");
		writer.sb.Append(':');
		writer.sb.Append(lvIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("pointsRewarded");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(pointsRewarded!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(pointsRewarded.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!pointsRewarded.isEmpty())
			{
				int pointsRewarded_v;
				// Set members print in the same backward slot order the binary writers use,
				// skipping free-value slots.
				int pointsRewarded_fv=pointsRewarded.getFreeValue();
				int[] pointsRewarded_keys=pointsRewarded.getKeys();
				for(int pointsRewarded_i=pointsRewarded_keys.Length-1;pointsRewarded_i >= 0;--pointsRewarded_i)
				{
					if((pointsRewarded_v=pointsRewarded_keys[pointsRewarded_i])!=pointsRewarded_fv)
					{
						writer.writeTabs();
						writer.sb.Append(pointsRewarded_v);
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
		writer.sb.Append("collectorItemMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(collectorItemMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(collectorItemMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!collectorItemMap.isEmpty())
			{
				int collectorItemMap_k;
				int collectorItemMap_fv=collectorItemMap.getFreeValue();
				int[] collectorItemMap_keys=collectorItemMap.getKeys();
				int[] collectorItemMap_values=collectorItemMap.getValues();
				int collectorItemMap_v;
				for(int collectorItemMap_i=collectorItemMap_keys.Length-1;collectorItemMap_i >= 0;--collectorItemMap_i)
				{
					// Map entries print as key:value in backward slot order, skipping slots whose
					// key is the free value.
					if((collectorItemMap_k=collectorItemMap_keys[collectorItemMap_i])!=collectorItemMap_fv)
					{
						collectorItemMap_v=collectorItemMap_values[collectorItemMap_i];
						writer.writeTabs();
						writer.sb.Append(collectorItemMap_k);
						writer.sb.Append(':');
						writer.sb.Append(collectorItemMap_v);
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
		writer.sb.Append("currTaskId");
		writer.sb.Append(':');
		writer.sb.Append(currTaskId);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Scalars stay 0; the collections and loopReward are created so the writers find non-null
		// values and do not reach nullObjError.
		cubeList=new SList<MillionaireCubeData>();
		loopReward=new DIntData();
		loopReward.initDefault();
		pointsRewarded=new IntSet();
		collectorItemMap=new IntIntMap();
	}
	
	/// <summary>
	/// 析构(仅析构自己,不包括组，同时做好内存回收)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Every field returns to 0 or null; because the collections become null, a write after
		// release needs initDefault, a read or a copy first, while reads create missing
		// collections on their own.
		position=0;
		
		cubeList=null;
		
		mapId=0;
		
		accPoints=0L;
		
		stepPoints=0L;
		
		loopNum=0;
		
		activityOpenLv=0;
		
		loopReward=null;
		
		loopAccNum=0;
		
		lvIndex=0;
		
		pointsRewarded=null;
		
		collectorItemMap=null;
		
		currTaskId=0;
		
	}
	
}
