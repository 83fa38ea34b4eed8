/*
 * Holds one system part's persistent data: login counters and dates, active-time totals, colorEgg
 * counts, cooldowns and entries, per-function reward tips, login-day and activity records, plus
 * nested globalConfig and returnReward objects. It implements the base data contract for this
 * data: full and simple binary read/write, shallow and deep copy, equality, a text dump, defaults
 * and release. Each writer emits the fields in one fixed order and its reader consumes them in the
 * same order, so a field added to one side must be added to the other at the same position. The
 * writers call nullObjError for null references, and initDefault allocates all of them.
 */
using ShineEngine;

/// <summary>
/// 系统数据
/// </summary>
public class HSystemPartData:SystemPartData
{
	/// <summary>
	/// 登录次数
	/// </summary>
	public int totalLogin;

	/** 客户端配置数据 */
	public GGlobalConfigData globalConfig;
	/** 已领取回归奖励 */
	public bool hasReturnReward=false;

	/** 功能提醒列表 服务器专用功能 */
	public IntObjectMap<FuncRewardTipsData> funcRewardListMap;

	/** 已领色蛋数量 */
	public int receiveColorEggs=0;

	/** 色蛋cd队列 */
	public LongList colorEggCDList;

	/** 色蛋队列 */
	public SList<ColorEggsOneData> colorEggsDataList;

	/** 累积活跃时间 */
	public long accActiveTime;
	/** 登陆日记录 */
	public LongSet loginRecordSet;
	/** 活动日统计 */
	public LongObjectMap<RecentRecordData> recentRecordMap;
	/** 全服道具回归数据 */
	public ReturnRewardData returnReward;
	/// <summary>
	/// 总在线时间
	/// </summary>
	public long activeTime;
	/// <summary>
	/// 当前连续登录天数
	/// </summary>
	public int nowContinueLoginTimes;
	/// <summary>
	/// 上次登录时间
	/// </summary>
	public long lastLoginDate;
	/// <summary>
	/// 上次连续登录时间
	/// </summary>
	public long lastContinueLoginDate;

	/// <summary>
	/// Type identifier for this class, shared by all instances; the constructor copies it into the
	/// inherited _dataID field.
	/// </summary>
	public const int dataID=13127;

	/// <summary>
	/// Only sets the identifier. Every reference field stays null until initDefault, a read, or a
	/// copy fills it, so writing a freshly constructed instance reaches the nullObjError branches.
	/// </summary>
	public HSystemPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns a string literal rather than a reflected name, so a class rename does not change
	/// what this reports.
	/// </summary>
	public override string getDataClassName()
	{
		return "HSystemPartData";
	}
	
	/// <summary>
	/// Reads the full binary form. Base fields are read first, then this class's fields inside an
	/// object marker. Nested data is read with its type and checked against the declared field
	/// type. Existing collections are cleared and reused instead of replaced.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base class wrote its fields before this class's fields, so the base read must run
		// first to keep the stream position aligned.
		base.toReadBytesFull(stream);
		
		int _off1;
		int _len1;
		int _lenE1;
		
		// The offset returned here is handed to endReadObj at the end, which brackets everything
		// this class reads.
		_off1=stream.startReadObj();
		
		// From here on the read order must match toWriteBytesFull exactly: totalLogin,
		// globalConfig, hasReturnReward, funcRewardListMap, receiveColorEggs, colorEggCDList,
		// colorEggsDataList, accActiveTime, loginRecordSet, recentRecordMap, returnReward, then
		// the four trailing primitives.
		totalLogin=stream.readInt();
		
		{
			// Nested objects use one pattern throughout this reader. An instance of the declared
			// type is used as read; any other type goes through the conversion branch below; a
			// null result leaves the field null.
			BaseData me=stream.readDataFullNotNull();
			
			if(me!=null)
			{
				if(me is GGlobalConfigData)
				{
					globalConfig=(GGlobalConfigData)me;
				}
				else
				{
					globalConfig=new GGlobalConfigData();
					
					// The test is reversed from a usual instance check. It passes when the read
					// object's runtime type is a base type of GGlobalConfigData, so a base-typed
					// object is accepted and converted, and any unrelated type reaches
					// throwTypeReadError.
					if(!me.GetType().IsAssignableFrom(typeof(GGlobalConfigData)))
					{
						stream.throwTypeReadError(typeof(GGlobalConfigData),me.GetType());
					}
					
					// Copies the read object's fields into the freshly created GGlobalConfigData,
					// so the field always ends up holding the declared type.
					globalConfig.shadowCopy(me);
				}
			}
			else
			{
				globalConfig=null;
			}
		}
		hasReturnReward=stream.readBoolean();
		
		// The entry count written by the writer; the same local _len1 is reused for every
		// collection in this method.
		_len1=stream.readLen();
		// An existing map is cleared and resized rather than replaced, so any other code holding
		// this map object sees the new contents.
		if(funcRewardListMap!=null)
		{
			funcRewardListMap.clear();
			funcRewardListMap.ensureCapacity(_len1);
		}
		else
		{
			funcRewardListMap=new IntObjectMap<FuncRewardTipsData>(_len1);
		}
		
		IntObjectMap<FuncRewardTipsData> funcRewardListMap_ins=funcRewardListMap;
		
		// Counting down from _len1-1 to 0 simply runs the body _len1 times; the counter is never
		// used as an index, so entries are consumed in stream order. A count of zero skips the
		// loop and leaves an empty map.
		for(_lenE1=_len1 - 1;_lenE1 >= 0;--_lenE1)
		{
			// Each entry is a key followed by its value, matching the order the writer emits.
			int funcRewardListMap_k=stream.readInt();
			FuncRewardTipsData funcRewardListMap_v;
			
			{
				// Same type check and conversion as for globalConfig, applied to each map value.
				BaseData me=stream.readDataFullNotNull();
				
				if(me!=null)
				{
					if(me is FuncRewardTipsData)
					{
						funcRewardListMap_v=(FuncRewardTipsData)me;
					}
					else
					{
						funcRewardListMap_v=new FuncRewardTipsData();
						
						if(!me.GetType().IsAssignableFrom(typeof(FuncRewardTipsData)))
						{
							stream.throwTypeReadError(typeof(FuncRewardTipsData),me.GetType());
						}
						
						funcRewardListMap_v.shadowCopy(me);
					}
				}
				else
				{
					funcRewardListMap_v=null;
				}
			}
			funcRewardListMap_ins.put(funcRewardListMap_k,funcRewardListMap_v);
		}
		// Primitive between two collections; its position in the stream is fixed by the writer.
		receiveColorEggs=stream.readInt();
		
		_len1=stream.readLen();
		if(colorEggCDList!=null)
		{
			colorEggCDList.clear();
			colorEggCDList.ensureCapacity(_len1);
		}
		else
		{
			// The list is created without an initial capacity here; capacity is only pre-sized in
			// the reuse branch above.
			colorEggCDList=new LongList();
		}
		
		LongList colorEggCDList_ins=colorEggCDList;
		
		// Example: a written list [5, 9] arrives as length 2 then 5 and 9; the loop runs with
		// counter 1 then 0, adding 5 then 9, so the original order is kept.
		for(_lenE1=_len1 - 1;_lenE1 >= 0;--_lenE1)
		{
			long colorEggCDList_v;
			
			colorEggCDList_v=stream.readLong();
			
			colorEggCDList_ins.add(colorEggCDList_v);
		}
		// colorEggsDataList is read like the map values: length, then one type-checked object per
		// element, appended in stream order.
		_len1=stream.readLen();
		if(colorEggsDataList!=null)
		{
			colorEggsDataList.clear();
			colorEggsDataList.ensureCapacity(_len1);
		}
		else
		{
			colorEggsDataList=new SList<ColorEggsOneData>();
		}
		
		SList<ColorEggsOneData> colorEggsDataList_ins=colorEggsDataList;
		
		for(_lenE1=_len1 - 1;_lenE1 >= 0;--_lenE1)
		{
			ColorEggsOneData colorEggsDataList_v;
			
			{
				BaseData me=stream.readDataFullNotNull();
				
				if(me!=null)
				{
					if(me is ColorEggsOneData)
					{
						colorEggsDataList_v=(ColorEggsOneData)me;
					}
					else
					{
						colorEggsDataList_v=new ColorEggsOneData();
						
						if(!me.GetType().IsAssignableFrom(typeof(ColorEggsOneData)))
						{
							stream.throwTypeReadError(typeof(ColorEggsOneData),me.GetType());
						}
						
						colorEggsDataList_v.shadowCopy(me);
					}
				}
				else
				{
					colorEggsDataList_v=null;
				}
			}
			colorEggsDataList_ins.add(colorEggsDataList_v);
		}
		// accActiveTime sits between the two lists and the set, so it must stay at this position
		// on both sides.
		accActiveTime=stream.readLong();
		
		// loginRecordSet arrives as a count followed by that many longs; each is added to the set.
		_len1=stream.readLen();
		if(loginRecordSet!=null)
		{
			loginRecordSet.clear();
			loginRecordSet.ensureCapacity(_len1);
		}
		else
		{
			loginRecordSet=new LongSet();
		}
		
		LongSet loginRecordSet_ins=loginRecordSet;
		
		for(_lenE1=_len1 - 1;_lenE1 >= 0;--_lenE1)
		{
			long loginRecordSet_v;
			
			loginRecordSet_v=stream.readLong();
			
			loginRecordSet_ins.add(loginRecordSet_v);
		}
		// recentRecordMap is read like funcRewardListMap, but with long keys.
		_len1=stream.readLen();
		if(recentRecordMap!=null)
		{
			recentRecordMap.clear();
			recentRecordMap.ensureCapacity(_len1);
		}
		else
		{
			recentRecordMap=new LongObjectMap<RecentRecordData>(_len1);
		}
		
		LongObjectMap<RecentRecordData> recentRecordMap_ins=recentRecordMap;
		
		for(_lenE1=_len1 - 1;_lenE1 >= 0;--_lenE1)
		{
			long recentRecordMap_k=stream.readLong();
			RecentRecordData recentRecordMap_v;
			
			{
				BaseData me=stream.readDataFullNotNull();
				
				if(me!=null)
				{
					if(me is RecentRecordData)
					{
						recentRecordMap_v=(RecentRecordData)me;
					}
					else
					{
						recentRecordMap_v=new RecentRecordData();
						
						if(!me.GetType().IsAssignableFrom(typeof(RecentRecordData)))
						{
							stream.throwTypeReadError(typeof(RecentRecordData),me.GetType());
						}
						
						recentRecordMap_v.shadowCopy(me);
					}
				}
				else
				{
					recentRecordMap_v=null;
				}
			}
			recentRecordMap_ins.put(recentRecordMap_k,recentRecordMap_v);
		}
		
		{
			// returnReward uses the same nested-object type check as globalConfig.
			BaseData me=stream.readDataFullNotNull();
			
			if(me!=null)
			{
				if(me is ReturnRewardData)
				{
					returnReward=(ReturnRewardData)me;
				}
				else
				{
					returnReward=new ReturnRewardData();
					
					if(!me.GetType().IsAssignableFrom(typeof(ReturnRewardData)))
					{
						stream.throwTypeReadError(typeof(ReturnRewardData),me.GetType());
					}
					
					returnReward.shadowCopy(me);
				}
			}
			else
			{
				returnReward=null;
			}
		}
		// The last four primitives close this class's section and must stay in this order.
		activeTime=stream.readLong();
		nowContinueLoginTimes=stream.readInt();
		lastLoginDate=stream.readLong();
		lastContinueLoginDate=stream.readLong();
		
		// Closes the object opened by startReadObj, using the offset saved at the start.
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Writes the full binary form in the exact order toReadBytesFull reads it: base fields first,
	/// then this class's fields wrapped in startWriteObj/endWriteObj, with nested data written in
	/// its full typed form.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Offset handed to endWriteObj at the end so the object's section is closed around these
		// fields.
		int _off1=stream.startWriteObj();
		
		stream.writeInt(totalLogin);
		
		// A null nested reference writes nothing for the field and calls nullObjError instead;
		// every other reference field is handled the same way.
		if(globalConfig!=null)
		{
			stream.writeDataFullNotNull(globalConfig);
		}
		else
		{
			nullObjError("globalConfig");
		}
		
		stream.writeBoolean(hasReturnReward);
		
		if(funcRewardListMap!=null)
		{
			IntObjectMap<FuncRewardTipsData> funcRewardListMap_ins=funcRewardListMap;
			
			// The entry count goes first so the reader knows how many key/value pairs follow.
			stream.writeLen(funcRewardListMap_ins.size());
			
			if(!funcRewardListMap_ins.isEmpty())
			{
				int funcRewardListMap_k;
				
				// getFreeValue returns the value that marks an unused slot in the map's raw key
				// array; slots holding it are skipped below.
				int funcRewardListMap_lastKey=funcRewardListMap_ins.getFreeValue();
				
				int[] funcRewardListMap_tKeys=funcRewardListMap_ins.getKeys();
				// The raw values array lines up with the key array by index, so slot i's value
				// belongs to key i.
				FuncRewardTipsData[] funcRewardListMap_tValues=funcRewardListMap_ins.getValues();

				// Scans the raw slot arrays from the last slot to the first. Example: keys [F, 7,
				// F, 3] with free value F and size 2 write length 2, then key 3 and its value,
				// then key 7 and its value.
				for(int funcRewardListMap_i=funcRewardListMap_tKeys.Length - 1;funcRewardListMap_i >= 0;--funcRewardListMap_i)
				{
					if((funcRewardListMap_k=funcRewardListMap_tKeys[funcRewardListMap_i])!=funcRewardListMap_lastKey)
					{
						FuncRewardTipsData funcRewardListMap_v=funcRewardListMap_tValues[funcRewardListMap_i];
						
						stream.writeInt(funcRewardListMap_k);
						
						if(funcRewardListMap_v!=null)
						{
							stream.writeDataFullNotNull(funcRewardListMap_v);
						}
						else
						{
							// A null value inside the map is not written; its key has already been
							// written at this point.
							nullObjError("funcRewardListMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcRewardListMap");
		}
		
		stream.writeInt(receiveColorEggs);
		
		if(colorEggCDList!=null)
		{
			LongList colorEggCDList_ins=colorEggCDList;
			
			stream.writeLen(colorEggCDList_ins.size());
			
			if(!colorEggCDList_ins.isEmpty())
			{
				long colorEggCDList_v;
				
				// getValues returns the backing array, which can be longer than the list, so the
				// loop is bounded by length() rather than the array length.
				long[] colorEggCDList_values=colorEggCDList_ins.getValues();

				for(int colorEggCDList_iV=0, colorEggCDList_lenV=colorEggCDList_ins.length();colorEggCDList_iV < colorEggCDList_lenV;++colorEggCDList_iV)
				{
					colorEggCDList_v=colorEggCDList_values[colorEggCDList_iV];
					
					stream.writeLong(colorEggCDList_v);
				}
			}
		}
		else
		{
			nullObjError("colorEggCDList");
		}
		
		// colorEggsDataList is written as length then one full object per element, in index order.
		if(colorEggsDataList!=null)
		{
			SList<ColorEggsOneData> colorEggsDataList_ins=colorEggsDataList;
			
			// The written count is size(), which the reader uses as its loop count for this list.
			stream.writeLen(colorEggsDataList_ins.size());
			
			if(!colorEggsDataList_ins.isEmpty())
			{
				ColorEggsOneData colorEggsDataList_v;
				
				ColorEggsOneData[] colorEggsDataList_values=colorEggsDataList_ins.getValues();

				for(int colorEggsDataList_iV=0, colorEggsDataList_lenV=colorEggsDataList_ins.length();colorEggsDataList_iV < colorEggsDataList_lenV;++colorEggsDataList_iV)
				{
					colorEggsDataList_v=colorEggsDataList_values[colorEggsDataList_iV];
					
					if(colorEggsDataList_v!=null)
					{
						stream.writeDataFullNotNull(colorEggsDataList_v);
					}
					else
					{
						nullObjError("colorEggsDataListV");
					}
				}
			}
		}
		else
		{
			nullObjError("colorEggsDataList");
		}
		
		stream.writeLong(accActiveTime);
		
		// loginRecordSet is written as a count, then each occupied slot's long, found with the
		// same free-value scan as the maps.
		if(loginRecordSet!=null)
		{
			LongSet loginRecordSet_ins=loginRecordSet;
			
			stream.writeLen(loginRecordSet_ins.size());
			
			if(!loginRecordSet_ins.isEmpty())
			{
				long loginRecordSet_v;
				
				// Slots equal to this marker are empty and produce no output.
				long loginRecordSet_lastKey=loginRecordSet_ins.getFreeValue();

				long[] loginRecordSet_tKeys=loginRecordSet_ins.getKeys();

				for(int loginRecordSet_i=loginRecordSet_tKeys.Length - 1;loginRecordSet_i >= 0;--loginRecordSet_i)
				{
					if((loginRecordSet_v=loginRecordSet_tKeys[loginRecordSet_i])!=loginRecordSet_lastKey)
					{
						stream.writeLong(loginRecordSet_v);
					}
				}
			}
		}
		else
		{
			nullObjError("loginRecordSet");
		}
		
		// recentRecordMap uses the same slot scan as funcRewardListMap, with long keys.
		if(recentRecordMap!=null)
		{
			LongObjectMap<RecentRecordData> recentRecordMap_ins=recentRecordMap;
			
			stream.writeLen(recentRecordMap_ins.size());
			
			if(!recentRecordMap_ins.isEmpty())
			{
				long recentRecordMap_k;
				
				long recentRecordMap_lastKey=recentRecordMap_ins.getFreeValue();
				
				long[] recentRecordMap_tKeys=recentRecordMap_ins.getKeys();
				RecentRecordData[] recentRecordMap_tValues=recentRecordMap_ins.getValues();

				for(int recentRecordMap_i=recentRecordMap_tKeys.Length - 1;recentRecordMap_i >= 0;--recentRecordMap_i)
				{
					if((recentRecordMap_k=recentRecordMap_tKeys[recentRecordMap_i])!=recentRecordMap_lastKey)
					{
						RecentRecordData recentRecordMap_v=recentRecordMap_tValues[recentRecordMap_i];
						
						stream.writeLong(recentRecordMap_k);
						
						if(recentRecordMap_v!=null)
						{
							stream.writeDataFullNotNull(recentRecordMap_v);
						}
						else
						{
							nullObjError("recentRecordMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("recentRecordMap");
		}
		
		// returnReward is the last reference field; after it come the four trailing primitives.
		if(returnReward!=null)
		{
			stream.writeDataFullNotNull(returnReward);
		}
		else
		{
			nullObjError("returnReward");
		}
		stream.writeLong(activeTime);
		stream.writeInt(nowContinueLoginTimes);
		stream.writeLong(lastLoginDate);
		stream.writeLong(lastContinueLoginDate);
		
		// Closes the section opened by startWriteObj.
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Reads the simple binary form in the same field order as the full form, but without an object
	/// marker and without a type check on nested data. Each nested object is cast straight to its
	/// declared type, so an object of another type fails at the cast instead of being converted.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// Base fields were read first; this class's fields follow in the order toWriteBytesSimple
		// wrote them.
		totalLogin=stream.readInt();
		// Direct cast with no conversion step, unlike the full reader's base-type handling.
		globalConfig=(GGlobalConfigData)stream.readDataSimpleNotNull();
		hasReturnReward=stream.readBoolean();
		
		// Each collection here has its own length local (_len1 to _len5); the reuse-or-allocate
		// logic matches the full reader.
		int _len1=stream.readLen();
		
		if(funcRewardListMap!=null)
		{
			funcRewardListMap.clear();
			funcRewardListMap.ensureCapacity(_len1);
		}
		else
		{
			funcRewardListMap=new IntObjectMap<FuncRewardTipsData>(_len1);
		}
		
		IntObjectMap<FuncRewardTipsData> funcRewardListMap_ins=funcRewardListMap;
		
		for(int funcRewardListMap_lenE1=_len1 - 1;funcRewardListMap_lenE1 >= 0;--funcRewardListMap_lenE1)
		{
			int funcRewardListMap_k;
			FuncRewardTipsData funcRewardListMap_v;
			
			funcRewardListMap_k=stream.readInt();
			// Key then value per entry, as written by toWriteBytesSimple.
			funcRewardListMap_v=(FuncRewardTipsData)stream.readDataSimpleNotNull();
			
			funcRewardListMap_ins.put(funcRewardListMap_k,funcRewardListMap_v);
		}
		receiveColorEggs=stream.readInt();
		
		int _len2=stream.readLen();
		
		if(colorEggCDList!=null)
		{
			colorEggCDList.clear();
			colorEggCDList.ensureCapacity(_len2);
		}
		else
		{
			colorEggCDList=new LongList();
		}
		
		LongList colorEggCDList_ins=colorEggCDList;
		
		for(int colorEggCDList_lenE1=_len2 - 1;colorEggCDList_lenE1 >= 0;--colorEggCDList_lenE1)//list
		{
			long colorEggCDList_v;
			
			colorEggCDList_v=stream.readLong();
			
			colorEggCDList_ins.add(colorEggCDList_v);
		}
		
		// Elements are cast straight to ColorEggsOneData and appended in stream order.
		int _len3=stream.readLen();
		
		if(colorEggsDataList!=null)
		{
			colorEggsDataList.clear();
			colorEggsDataList.ensureCapacity(_len3);
		}
		else
		{
			colorEggsDataList=new SList<ColorEggsOneData>();
		}
		
		SList<ColorEggsOneData> colorEggsDataList_ins=colorEggsDataList;
		
		for(int colorEggsDataList_lenE1=_len3 - 1;colorEggsDataList_lenE1 >= 0;--colorEggsDataList_lenE1)//list
		{
			ColorEggsOneData colorEggsDataList_v;
			
			colorEggsDataList_v=(ColorEggsOneData)stream.readDataSimpleNotNull();
			
			colorEggsDataList_ins.add(colorEggsDataList_v);
		}
		accActiveTime=stream.readLong();
		
		// The set is refilled from a count followed by that many longs.
		int _len4=stream.readLen();
		
		if(loginRecordSet!=null)
		{
			loginRecordSet.clear();
			loginRecordSet.ensureCapacity(_len4);
		}
		else
		{
			loginRecordSet=new LongSet();
		}
		
		LongSet loginRecordSet_ins=loginRecordSet;
		
		for(int loginRecordSet_lenE1=_len4 - 1;loginRecordSet_lenE1 >= 0;--loginRecordSet_lenE1)//set
		{
			long loginRecordSet_v;
			
			loginRecordSet_v=stream.readLong();
			
			loginRecordSet_ins.add(loginRecordSet_v);
		}
		
		// recentRecordMap is refilled from long keys, each followed by a simple-form value.
		int _len5=stream.readLen();
		
		if(recentRecordMap!=null)
		{
			recentRecordMap.clear();
			recentRecordMap.ensureCapacity(_len5);
		}
		else
		{
			recentRecordMap=new LongObjectMap<RecentRecordData>(_len5);
		}
		
		LongObjectMap<RecentRecordData> recentRecordMap_ins=recentRecordMap;
		
		for(int recentRecordMap_lenE1=_len5 - 1;recentRecordMap_lenE1 >= 0;--recentRecordMap_lenE1)
		{
			long recentRecordMap_k;
			RecentRecordData recentRecordMap_v;
			
			recentRecordMap_k=stream.readLong();
			recentRecordMap_v=(RecentRecordData)stream.readDataSimpleNotNull();
			
			recentRecordMap_ins.put(recentRecordMap_k,recentRecordMap_v);
		}
		// Read after the last collection and before the four trailing primitives, matching the
		// writer.
		returnReward=(ReturnRewardData)stream.readDataSimpleNotNull();
		activeTime=stream.readLong();
		nowContinueLoginTimes=stream.readInt();
		lastLoginDate=stream.readLong();
		lastContinueLoginDate=stream.readLong();
	}
	
	/// <summary>
	/// Writes the simple binary form: the same field order and null handling as toWriteBytesFull,
	/// but nested data uses writeDataSimpleNotNull and there is no startWriteObj/endWriteObj pair.
	/// It must stay in step with toReadBytesSimple, not with the full reader.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(totalLogin);
		
		if(globalConfig!=null)
		{
			stream.writeDataSimpleNotNull(globalConfig);
		}
		else
		{
			nullObjError("globalConfig");
		}
		
		stream.writeBoolean(hasReturnReward);
		
		if(funcRewardListMap!=null)
		{
			IntObjectMap<FuncRewardTipsData> funcRewardListMap_ins=funcRewardListMap;
			
			stream.writeLen(funcRewardListMap_ins.size());
			
			if(!funcRewardListMap_ins.isEmpty())
			{
				int funcRewardListMap_k;
				
				// The same free-value slot scan as the full writer, so key order in the stream
				// follows the map's slot layout from the last slot to the first.
				int funcRewardListMap_lastKey=funcRewardListMap_ins.getFreeValue();
				
				int[] funcRewardListMap_tKeys=funcRewardListMap_ins.getKeys();
				FuncRewardTipsData[] funcRewardListMap_tValues=funcRewardListMap_ins.getValues();

				for(int funcRewardListMap_i=funcRewardListMap_tKeys.Length - 1;funcRewardListMap_i >= 0;--funcRewardListMap_i)
				{
					if((funcRewardListMap_k=funcRewardListMap_tKeys[funcRewardListMap_i])!=funcRewardListMap_lastKey)
					{
						FuncRewardTipsData funcRewardListMap_v=funcRewardListMap_tValues[funcRewardListMap_i];
						
						stream.writeInt(funcRewardListMap_k);
						
						if(funcRewardListMap_v!=null)
						{
							stream.writeDataSimpleNotNull(funcRewardListMap_v);
						}
						else
						{
							nullObjError("funcRewardListMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcRewardListMap");
		}
		
		stream.writeInt(receiveColorEggs);
		
		if(colorEggCDList!=null)
		{
			LongList colorEggCDList_ins=colorEggCDList;
			
			stream.writeLen(colorEggCDList_ins.size());
			
			if(!colorEggCDList_ins.isEmpty())
			{
				long colorEggCDList_v;
				
				long[] colorEggCDList_values=colorEggCDList_ins.getValues();

				// Loop bound is length(), since the values array can be larger than the list.
				for(int colorEggCDList_iV=0, colorEggCDList_lenV=colorEggCDList_ins.length();colorEggCDList_iV < colorEggCDList_lenV;++colorEggCDList_iV)
				{
					colorEggCDList_v=colorEggCDList_values[colorEggCDList_iV];
					
					stream.writeLong(colorEggCDList_v);
				}
			}
		}
		else
		{
			nullObjError("colorEggCDList");
		}
		
		if(colorEggsDataList!=null)
		{
			SList<ColorEggsOneData> colorEggsDataList_ins=colorEggsDataList;
			
			stream.writeLen(colorEggsDataList_ins.size());
			
			if(!colorEggsDataList_ins.isEmpty())
			{
				ColorEggsOneData colorEggsDataList_v;
				
				ColorEggsOneData[] colorEggsDataList_values=colorEggsDataList_ins.getValues();

				for(int colorEggsDataList_iV=0, colorEggsDataList_lenV=colorEggsDataList_ins.length();colorEggsDataList_iV < colorEggsDataList_lenV;++colorEggsDataList_iV)
				{
					colorEggsDataList_v=colorEggsDataList_values[colorEggsDataList_iV];
					
					if(colorEggsDataList_v!=null)
					{
						stream.writeDataSimpleNotNull(colorEggsDataList_v);
					}
					else
					{
						nullObjError("colorEggsDataListV");
					}
				}
			}
		}
		else
		{
			nullObjError("colorEggsDataList");
		}
		
		stream.writeLong(accActiveTime);
		
		if(loginRecordSet!=null)
		{
			LongSet loginRecordSet_ins=loginRecordSet;
			
			stream.writeLen(loginRecordSet_ins.size());
			
			if(!loginRecordSet_ins.isEmpty())
			{
				long loginRecordSet_v;
				
				// Empty set slots hold this marker and are skipped.
				long loginRecordSet_lastKey=loginRecordSet_ins.getFreeValue();

				long[] loginRecordSet_tKeys=loginRecordSet_ins.getKeys();

				for(int loginRecordSet_i=loginRecordSet_tKeys.Length - 1;loginRecordSet_i >= 0;--loginRecordSet_i)
				{
					if((loginRecordSet_v=loginRecordSet_tKeys[loginRecordSet_i])!=loginRecordSet_lastKey)
					{
						stream.writeLong(loginRecordSet_v);
					}
				}
			}
		}
		else
		{
			nullObjError("loginRecordSet");
		}
		
		if(recentRecordMap!=null)
		{
			LongObjectMap<RecentRecordData> recentRecordMap_ins=recentRecordMap;
			
			stream.writeLen(recentRecordMap_ins.size());
			
			if(!recentRecordMap_ins.isEmpty())
			{
				long recentRecordMap_k;
				
				// Keys equal to the free value mark unused slots in the raw arrays.
				long recentRecordMap_lastKey=recentRecordMap_ins.getFreeValue();
				
				long[] recentRecordMap_tKeys=recentRecordMap_ins.getKeys();
				RecentRecordData[] recentRecordMap_tValues=recentRecordMap_ins.getValues();

				for(int recentRecordMap_i=recentRecordMap_tKeys.Length - 1;recentRecordMap_i >= 0;--recentRecordMap_i)
				{
					if((recentRecordMap_k=recentRecordMap_tKeys[recentRecordMap_i])!=recentRecordMap_lastKey)
					{
						RecentRecordData recentRecordMap_v=recentRecordMap_tValues[recentRecordMap_i];
						
						stream.writeLong(recentRecordMap_k);
						
						if(recentRecordMap_v!=null)
						{
							stream.writeDataSimpleNotNull(recentRecordMap_v);
						}
						else
						{
							nullObjError("recentRecordMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("recentRecordMap");
		}
		
		if(returnReward!=null)
		{
			stream.writeDataSimpleNotNull(returnReward);
		}
		else
		{
			nullObjError("returnReward");
		}
		// Trailing primitives in the same order as every other reader and writer in this class.
		stream.writeLong(activeTime);
		stream.writeInt(nowContinueLoginTimes);
		stream.writeLong(lastLoginDate);
		stream.writeLong(lastContinueLoginDate);
	}

	/// <summary>
	/// Shallow copy. Primitives are copied, and every reference field, including the collections,
	/// is assigned the source's object. Afterwards both instances share those maps, lists and
	/// nested objects, so changing one changes the other.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// The base part has already been copied when a non-matching type returns here; only this
		// class's fields are skipped.
		if(!(data is HSystemPartData))
			return;

		HSystemPartData mData=(HSystemPartData)data;

		totalLogin=mData.totalLogin;
		
		globalConfig=mData.globalConfig;
		hasReturnReward=mData.hasReturnReward;
		
		// This shares the same map instance; the full reader's clear-and-reuse on either object
		// would also empty it for the other.
		funcRewardListMap=mData.funcRewardListMap;
		receiveColorEggs=mData.receiveColorEggs;
		
		colorEggCDList=mData.colorEggCDList;
		
		colorEggsDataList=mData.colorEggsDataList;
		accActiveTime=mData.accActiveTime;
		
		loginRecordSet=mData.loginRecordSet;
		
		recentRecordMap=mData.recentRecordMap;
		
		returnReward=mData.returnReward;
		activeTime=mData.activeTime;
		nowContinueLoginTimes=mData.nowContinueLoginTimes;
		lastLoginDate=mData.lastLoginDate;
		lastContinueLoginDate=mData.lastContinueLoginDate;
	}
	
	/// <summary>
	/// Deep copy. Nested objects are cloned, and collections are rebuilt entry by entry with cloned
	/// values. This instance's existing collection objects are cleared and reused when present. A
	/// null source field makes this field null and calls nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		// As in toShadowCopy, a different type returns silently after the base part has been
		// copied.
		if(!(data is HSystemPartData))
			return;

		HSystemPartData mData=(HSystemPartData)data;

		totalLogin=mData.totalLogin;
		
		if(mData.globalConfig!=null)
		{
			// clone produces an independent GGlobalConfigData, so later edits to the source do not
			// leak into this instance.
			globalConfig=(GGlobalConfigData)mData.globalConfig.clone();
		}
		else
		{
			globalConfig=null;
			
			nullObjError("globalConfig");
		}
		
		hasReturnReward=mData.hasReturnReward;
		
		if(mData.funcRewardListMap!=null)
		{
			// The target map is cleared and resized to the source's size before refilling, so no
			// stale entries from this instance survive.
			if(funcRewardListMap!=null)
			{
				funcRewardListMap.clear();
				funcRewardListMap.ensureCapacity(mData.funcRewardListMap.size());
			}
			else
			{
				funcRewardListMap=new IntObjectMap<FuncRewardTipsData>(mData.funcRewardListMap.size());
			}
			
			IntObjectMap<FuncRewardTipsData> funcRewardListMap_ins=funcRewardListMap;
			
			if(!mData.funcRewardListMap.isEmpty())
			{
				int funcRewardListMap_k;
				
				// The free-value scan runs over the source map's raw arrays; only occupied slots
				// are copied.
				int funcRewardListMap_lastKey=mData.funcRewardListMap.getFreeValue();
				
				int[] funcRewardListMap_tKeys=mData.funcRewardListMap.getKeys();
				FuncRewardTipsData[] funcRewardListMap_tValues=mData.funcRewardListMap.getValues();

				for(int funcRewardListMap_i=funcRewardListMap_tKeys.Length - 1;funcRewardListMap_i >= 0;--funcRewardListMap_i)
				{
					if((funcRewardListMap_k=funcRewardListMap_tKeys[funcRewardListMap_i])!=funcRewardListMap_lastKey)
					{
						FuncRewardTipsData funcRewardListMap_v=funcRewardListMap_tValues[funcRewardListMap_i];
						
						int funcRewardListMap_kU=funcRewardListMap_k;
						FuncRewardTipsData funcRewardListMap_vU;
						
						if(funcRewardListMap_v!=null)
						{
							// Each value is cloned individually; a null value is still put under
							// its key after nullObjError.
							funcRewardListMap_vU=(FuncRewardTipsData)funcRewardListMap_v.clone();
						}
						else
						{
							funcRewardListMap_vU=null;
							
							nullObjError("funcRewardListMapU");
						}
						funcRewardListMap_ins.put(funcRewardListMap_kU,funcRewardListMap_vU);
					}
				}
			}
		}
		else
		{
			// A null source map makes this field null instead of leaving the old map in place.
			funcRewardListMap=null;
			
			nullObjError("funcRewardListMap");
		}
		receiveColorEggs=mData.receiveColorEggs;
		
		if(mData.colorEggCDList!=null)
		{
			if(colorEggCDList!=null)
			{
				colorEggCDList.clear();
				colorEggCDList.ensureCapacity(mData.colorEggCDList.size());
			}
			else
			{
				colorEggCDList=new LongList();
			}
			
			LongList colorEggCDList_ins=colorEggCDList;
			
			if(!mData.colorEggCDList.isEmpty())
			{
				long colorEggCDList_v;
				
				long[] colorEggCDList_values=mData.colorEggCDList.getValues();

				// Longs are plain values, so copying each element is enough for an independent
				// list.
				for(int colorEggCDList_iV=0, colorEggCDList_lenV=mData.colorEggCDList.length();colorEggCDList_iV < colorEggCDList_lenV;++colorEggCDList_iV)
				{
					colorEggCDList_v=colorEggCDList_values[colorEggCDList_iV];
					long colorEggCDList_vU=colorEggCDList_v;
					
					colorEggCDList_ins.add(colorEggCDList_vU);
				}
			}
		}
		else
		{
			colorEggCDList=null;
			
			nullObjError("colorEggCDList");
		}
		
		if(mData.colorEggsDataList!=null)
		{
			if(colorEggsDataList!=null)
			{
				colorEggsDataList.clear();
				colorEggsDataList.ensureCapacity(mData.colorEggsDataList.size());
			}
			else
			{
				colorEggsDataList=new SList<ColorEggsOneData>();
			}
			
			SList<ColorEggsOneData> colorEggsDataList_ins=colorEggsDataList;
			
			if(!mData.colorEggsDataList.isEmpty())
			{
				ColorEggsOneData colorEggsDataList_v;
				
				ColorEggsOneData[] colorEggsDataList_values=mData.colorEggsDataList.getValues();

				// Each element is cloned; null elements are appended as null after nullObjError,
				// which keeps the index positions aligned with the source.
				for(int colorEggsDataList_iV=0, colorEggsDataList_lenV=mData.colorEggsDataList.length();colorEggsDataList_iV < colorEggsDataList_lenV;++colorEggsDataList_iV)
				{
					colorEggsDataList_v=colorEggsDataList_values[colorEggsDataList_iV];
					
					ColorEggsOneData colorEggsDataList_vU;
					
					if(colorEggsDataList_v!=null)
					{
						colorEggsDataList_vU=(ColorEggsOneData)colorEggsDataList_v.clone();
					}
					else
					{
						colorEggsDataList_vU=null;
						
						nullObjError("colorEggsDataListU");
					}
					
					colorEggsDataList_ins.add(colorEggsDataList_vU);
				}
			}
		}
		else
		{
			colorEggsDataList=null;
			
			nullObjError("colorEggsDataList");
		}
		accActiveTime=mData.accActiveTime;
		
		if(mData.loginRecordSet!=null)
		{
			if(loginRecordSet!=null)
			{
				loginRecordSet.clear();
				loginRecordSet.ensureCapacity(mData.loginRecordSet.size());
			}
			else
			{
				loginRecordSet=new LongSet();
			}
			
			LongSet loginRecordSet_ins=loginRecordSet;
			
			if(!mData.loginRecordSet.isEmpty())
			{
				long loginRecordSet_v;
				
				// The source set's empty slots hold this marker and are not copied.
				long loginRecordSet_lastKey=mData.loginRecordSet.getFreeValue();

				long[] loginRecordSet_tKeys=mData.loginRecordSet.getKeys();

				for(int loginRecordSet_i=loginRecordSet_tKeys.Length - 1;loginRecordSet_i >= 0;--loginRecordSet_i)
				{
					if((loginRecordSet_v=loginRecordSet_tKeys[loginRecordSet_i])!=loginRecordSet_lastKey)
					{
						long loginRecordSet_vU=loginRecordSet_v;
						
						loginRecordSet_ins.add(loginRecordSet_vU);
					}
				}
			}
		}
		else
		{
			loginRecordSet=null;
			
			nullObjError("loginRecordSet");
		}
		
		if(mData.recentRecordMap!=null)
		{
			if(recentRecordMap!=null)
			{
				recentRecordMap.clear();
				recentRecordMap.ensureCapacity(mData.recentRecordMap.size());
			}
			else
			{
				recentRecordMap=new LongObjectMap<RecentRecordData>(mData.recentRecordMap.size());
			}
			
			LongObjectMap<RecentRecordData> recentRecordMap_ins=recentRecordMap;
			
			if(!mData.recentRecordMap.isEmpty())
			{
				long recentRecordMap_k;
				
				long recentRecordMap_lastKey=mData.recentRecordMap.getFreeValue();
				
				long[] recentRecordMap_tKeys=mData.recentRecordMap.getKeys();
				// Values are read from the same slot index as their keys in the source's raw
				// arrays.
				RecentRecordData[] recentRecordMap_tValues=mData.recentRecordMap.getValues();

				for(int recentRecordMap_i=recentRecordMap_tKeys.Length - 1;recentRecordMap_i >= 0;--recentRecordMap_i)
				{
					if((recentRecordMap_k=recentRecordMap_tKeys[recentRecordMap_i])!=recentRecordMap_lastKey)
					{
						RecentRecordData recentRecordMap_v=recentRecordMap_tValues[recentRecordMap_i];
						
						long recentRecordMap_kU=recentRecordMap_k;
						RecentRecordData recentRecordMap_vU;
						
						if(recentRecordMap_v!=null)
						{
							recentRecordMap_vU=(RecentRecordData)recentRecordMap_v.clone();
						}
						else
						{
							recentRecordMap_vU=null;
							
							nullObjError("recentRecordMapU");
						}
						recentRecordMap_ins.put(recentRecordMap_kU,recentRecordMap_vU);
					}
				}
			}
		}
		else
		{
			recentRecordMap=null;
			
			nullObjError("recentRecordMap");
		}
		
		if(mData.returnReward!=null)
		{
			// The cloned returnReward is independent of the source's object.
			returnReward=(ReturnRewardData)mData.returnReward.clone();
		}
		else
		{
			returnReward=null;
			
			nullObjError("returnReward");
		}
		activeTime=mData.activeTime;
		nowContinueLoginTimes=mData.nowContinueLoginTimes;
		lastLoginDate=mData.lastLoginDate;
		lastContinueLoginDate=mData.lastContinueLoginDate;
	}
	
	/// <summary>
	/// Field-by-field equality, returning false at the first difference. Nested data uses
	/// dataEquals; maps and sets are compared by size and then per key, so slot order does not
	/// matter; lists are compared index by index, so order does matter.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// Cast without a local type check; it relies on base.toDataEquals having returned true for
		// data.
		HSystemPartData mData=(HSystemPartData)data;

		if(totalLogin!=mData.totalLogin)
			return false;
		
		// Null handling used for every reference field: both null is equal, exactly one null is
		// unequal, both present defers to dataEquals.
		if(mData.globalConfig!=null)
		{
			if(globalConfig==null)
				return false;
			
			if(!globalConfig.dataEquals(mData.globalConfig))
				return false;
		}
		else if(globalConfig!=null)
			return false;
		if(hasReturnReward!=mData.hasReturnReward)
			return false;
		
		if(mData.funcRewardListMap!=null)
		{
			if(funcRewardListMap==null)
				return false;
			
			// Sizes must match first. With equal sizes, checking every key of this map against the
			// other map covers both directions.
			if(funcRewardListMap.size()!=mData.funcRewardListMap.size())
				return false;
			
			IntObjectMap<FuncRewardTipsData> funcRewardListMap_tData=mData.funcRewardListMap;
			
			if(!funcRewardListMap.isEmpty())
			{
				int funcRewardListMap_k;
				
				int funcRewardListMap_lastKey=funcRewardListMap.getFreeValue();
				
				int[] funcRewardListMap_tKeys=funcRewardListMap.getKeys();
				FuncRewardTipsData[] funcRewardListMap_tValues=funcRewardListMap.getValues();

				for(int funcRewardListMap_i=funcRewardListMap_tKeys.Length - 1;funcRewardListMap_i >= 0;--funcRewardListMap_i)
				{
					if((funcRewardListMap_k=funcRewardListMap_tKeys[funcRewardListMap_i])!=funcRewardListMap_lastKey)
					{
						FuncRewardTipsData funcRewardListMap_v=funcRewardListMap_tValues[funcRewardListMap_i];
						
						// Looks up the other map's value for this key; the null pattern that
						// follows compares it with this map's value.
						FuncRewardTipsData funcRewardListMap_vT=funcRewardListMap_tData.get(funcRewardListMap_k);
						
						if(funcRewardListMap_vT!=null)
						{
							if(funcRewardListMap_v==null)
								return false;
							
							if(!funcRewardListMap_v.dataEquals(funcRewardListMap_vT))
								return false;
						}
						else if(funcRewardListMap_v!=null)
							return false;
					}
				}
			}
		}
		else if(funcRewardListMap!=null)
			return false;
		if(receiveColorEggs!=mData.receiveColorEggs)
			return false;
		
		if(mData.colorEggCDList!=null)
		{
			if(colorEggCDList==null)
				return false;
			
			if(colorEggCDList.size()!=mData.colorEggCDList.size())
				return false;
			
			LongList colorEggCDList_t=colorEggCDList;
			LongList colorEggCDList_tData=mData.colorEggCDList;
			
			// Positional comparison. Example: [5, 9] and [9, 5] have equal sizes but differ at
			// index 1, so they are unequal.
			for(int colorEggCDList_i=colorEggCDList_t.size() - 1;colorEggCDList_i >= 0;--colorEggCDList_i)
			{
				long colorEggCDList_v=colorEggCDList_t.get(colorEggCDList_i);
				long colorEggCDList_vT=colorEggCDList_tData.get(colorEggCDList_i);
				
				if(colorEggCDList_v!=colorEggCDList_vT)
					return false;
			}
		}
		else if(colorEggCDList!=null)
			return false;
		
		if(mData.colorEggsDataList!=null)
		{
			if(colorEggsDataList==null)
				return false;
			
			if(colorEggsDataList.size()!=mData.colorEggsDataList.size())
				return false;
			
			SList<ColorEggsOneData> colorEggsDataList_t=colorEggsDataList;
			SList<ColorEggsOneData> colorEggsDataList_tData=mData.colorEggsDataList;
			
			for(int colorEggsDataList_i=colorEggsDataList_t.size() - 1;colorEggsDataList_i >= 0;--colorEggsDataList_i)
			{
				ColorEggsOneData colorEggsDataList_v=colorEggsDataList_t.get(colorEggsDataList_i);
				ColorEggsOneData colorEggsDataList_vT=colorEggsDataList_tData.get(colorEggsDataList_i);
				
				if(colorEggsDataList_vT!=null)
				{
					if(colorEggsDataList_v==null)
						return false;
					
					if(!colorEggsDataList_v.dataEquals(colorEggsDataList_vT))
						return false;
				}
				else if(colorEggsDataList_v!=null)
					return false;
			}
		}
		else if(colorEggsDataList!=null)
			return false;
		if(accActiveTime!=mData.accActiveTime)
			return false;
		
		if(mData.loginRecordSet!=null)
		{
			if(loginRecordSet==null)
				return false;
			
			// After equal sizes, the contains check below needs to run only from this set's side.
			if(loginRecordSet.size()!=mData.loginRecordSet.size())
				return false;
			
			LongSet loginRecordSet_tData=mData.loginRecordSet;
			
			if(!loginRecordSet.isEmpty())
			{
				long loginRecordSet_v;
				
				long loginRecordSet_lastKey=loginRecordSet.getFreeValue();

				long[] loginRecordSet_tKeys=loginRecordSet.getKeys();

				for(int loginRecordSet_i=loginRecordSet_tKeys.Length - 1;loginRecordSet_i >= 0;--loginRecordSet_i)
				{
					if((loginRecordSet_v=loginRecordSet_tKeys[loginRecordSet_i])!=loginRecordSet_lastKey)
					{
						// A single element missing from the other set makes the two sets unequal.
						if(!loginRecordSet_tData.contains(loginRecordSet_v))
							return false;
					}
				}
			}
		}
		else if(loginRecordSet!=null)
			return false;
		
		if(mData.recentRecordMap!=null)
		{
			if(recentRecordMap==null)
				return false;
			
			if(recentRecordMap.size()!=mData.recentRecordMap.size())
				return false;
			
			LongObjectMap<RecentRecordData> recentRecordMap_tData=mData.recentRecordMap;
			
			if(!recentRecordMap.isEmpty())
			{
				long recentRecordMap_k;
				
				long recentRecordMap_lastKey=recentRecordMap.getFreeValue();
				
				long[] recentRecordMap_tKeys=recentRecordMap.getKeys();
				RecentRecordData[] recentRecordMap_tValues=recentRecordMap.getValues();

				for(int recentRecordMap_i=recentRecordMap_tKeys.Length - 1;recentRecordMap_i >= 0;--recentRecordMap_i)
				{
					if((recentRecordMap_k=recentRecordMap_tKeys[recentRecordMap_i])!=recentRecordMap_lastKey)
					{
						RecentRecordData recentRecordMap_v=recentRecordMap_tValues[recentRecordMap_i];
						
						RecentRecordData recentRecordMap_vT=recentRecordMap_tData.get(recentRecordMap_k);
						
						if(recentRecordMap_vT!=null)
						{
							if(recentRecordMap_v==null)
								return false;
							
							if(!recentRecordMap_v.dataEquals(recentRecordMap_vT))
								return false;
						}
						else if(recentRecordMap_v!=null)
							return false;
					}
				}
			}
		}
		else if(recentRecordMap!=null)
			return false;
		
		if(mData.returnReward!=null)
		{
			if(returnReward==null)
				return false;
			
			if(!returnReward.dataEquals(mData.returnReward))
				return false;
		}
		else if(returnReward!=null)
			return false;
		if(activeTime!=mData.activeTime)
			return false;
		if(nowContinueLoginTimes!=mData.nowContinueLoginTimes)
			return false;
		if(lastLoginDate!=mData.lastLoginDate)
			return false;
		if(lastContinueLoginDate!=mData.lastContinueLoginDate)
			return false;
		
		// Reached only when every field matched.
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Base fields are dumped first, before this class's lines.
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("totalLogin");
		writer.sb.Append(':');
		
		writer.sb.Append(totalLogin);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("globalConfig");
		writer.sb.Append(':');
		
		if(globalConfig!=null)
		{
			globalConfig.writeDataString(writer);
		}
		else
		{
		    // A null nested object prints as its type name followed by =null, not as an empty
		    // value.
		    writer.sb.Append("GGlobalConfigData=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasReturnReward");
		writer.sb.Append(':');
		
		writer.sb.Append(hasReturnReward);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("funcRewardListMap");
		writer.sb.Append(':');
		
		// The type label is printed even when the map is null; the null case then appends =null
		// right after it.
		writer.sb.Append("Map<int,FuncRewardTipsData>");
		
		if(funcRewardListMap!=null)
		{
			// The size is shown in parentheses before the braced entries.
			writer.sb.Append('(');
			writer.sb.Append(funcRewardListMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcRewardListMap.isEmpty())
			{
				int funcRewardListMap_k;
				
				int funcRewardListMap_lastKey=funcRewardListMap.getFreeValue();
				
				int[] funcRewardListMap_tKeys=funcRewardListMap.getKeys();
				FuncRewardTipsData[] funcRewardListMap_tValues=funcRewardListMap.getValues();

				// Entries appear in raw slot order from the last slot to the first, not sorted by
				// key.
				for(int funcRewardListMap_i=funcRewardListMap_tKeys.Length - 1;funcRewardListMap_i >= 0;--funcRewardListMap_i)
				{
					if((funcRewardListMap_k=funcRewardListMap_tKeys[funcRewardListMap_i])!=funcRewardListMap_lastKey)
					{
						FuncRewardTipsData funcRewardListMap_v=funcRewardListMap_tValues[funcRewardListMap_i];
						
						writer.writeTabs();
						writer.sb.Append(funcRewardListMap_k);
						writer.sb.Append(':');
						
						if(funcRewardListMap_v!=null)
						{
							funcRewardListMap_v.writeDataString(writer);
						}
						else
						{
						    writer.sb.Append("FuncRewardTipsData=null");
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
		writer.sb.Append("receiveColorEggs");
		writer.sb.Append(':');
		
		writer.sb.Append(receiveColorEggs);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("colorEggCDList");
		writer.sb.Append(':');
		
		writer.sb.Append("List<long>");
		
		if(colorEggCDList!=null)
		{
			LongList colorEggCDList_objs=colorEggCDList;
			int colorEggCDList_len=colorEggCDList_objs.size();
			writer.sb.Append('(');
			writer.sb.Append(colorEggCDList_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// List entries are labelled with their index instead of a key.
			for(int colorEggCDList_i=0;colorEggCDList_i<colorEggCDList_len;++colorEggCDList_i)
			{
				long colorEggCDList_v=colorEggCDList_objs.get(colorEggCDList_i);
				
				writer.writeTabs();
				writer.sb.Append(colorEggCDList_i);
				writer.sb.Append(':');
				
				writer.sb.Append(colorEggCDList_v);
				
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
		writer.sb.Append("colorEggsDataList");
		writer.sb.Append(':');
		
		writer.sb.Append("List<ColorEggsOneData>");
		
		if(colorEggsDataList!=null)
		{
			SList<ColorEggsOneData> colorEggsDataList_objs=colorEggsDataList;
			int colorEggsDataList_len=colorEggsDataList_objs.size();
			writer.sb.Append('(');
			writer.sb.Append(colorEggsDataList_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int colorEggsDataList_i=0;colorEggsDataList_i<colorEggsDataList_len;++colorEggsDataList_i)
			{
				ColorEggsOneData colorEggsDataList_v=colorEggsDataList_objs.get(colorEggsDataList_i);
				
				writer.writeTabs();
				writer.sb.Append(colorEggsDataList_i);
				writer.sb.Append(':');
				
				if(colorEggsDataList_v!=null)
				{
					colorEggsDataList_v.writeDataString(writer);
				}
				else
				{
				    writer.sb.Append("ColorEggsOneData=null");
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
		writer.sb.Append("accActiveTime");
		writer.sb.Append(':');
		
		writer.sb.Append(accActiveTime);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("loginRecordSet");
		writer.sb.Append(':');
		
		writer.sb.Append("Set<long>");
		
		if(loginRecordSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(loginRecordSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!loginRecordSet.isEmpty())
			{
				long loginRecordSet_v;
				
				// Set entries are printed one per line with no index or key label.
				long loginRecordSet_lastKey=loginRecordSet.getFreeValue();

				long[] loginRecordSet_tKeys=loginRecordSet.getKeys();

				for(int loginRecordSet_i=loginRecordSet_tKeys.Length - 1;loginRecordSet_i >= 0;--loginRecordSet_i)
				{
					if((loginRecordSet_v=loginRecordSet_tKeys[loginRecordSet_i])!=loginRecordSet_lastKey)
					{
						writer.writeTabs();
						
						writer.sb.Append(loginRecordSet_v);
						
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
		writer.sb.Append("recentRecordMap");
		writer.sb.Append(':');
		
		writer.sb.Append("Map<long,RecentRecordData>");
		
		if(recentRecordMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(recentRecordMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!recentRecordMap.isEmpty())
			{
				long recentRecordMap_k;
				
				long recentRecordMap_lastKey=recentRecordMap.getFreeValue();
				
				long[] recentRecordMap_tKeys=recentRecordMap.getKeys();
				RecentRecordData[] recentRecordMap_tValues=recentRecordMap.getValues();

				// Map entries print as key:value, scanned over the raw slots like the binary
				// writers.
				for(int recentRecordMap_i=recentRecordMap_tKeys.Length - 1;recentRecordMap_i >= 0;--recentRecordMap_i)
				{
					if((recentRecordMap_k=recentRecordMap_tKeys[recentRecordMap_i])!=recentRecordMap_lastKey)
					{
						RecentRecordData recentRecordMap_v=recentRecordMap_tValues[recentRecordMap_i];
						
						writer.writeTabs();
						writer.sb.Append(recentRecordMap_k);
						writer.sb.Append(':');
						
						if(recentRecordMap_v!=null)
						{
							recentRecordMap_v.writeDataString(writer);
						}
						else
						{
						    writer.sb.Append("RecentRecordData=null");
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
		writer.sb.Append("returnReward");
		writer.sb.Append(':');
		
		if(returnReward!=null)
		{
			returnReward.writeDataString(writer);
		}
		else
		{
		    writer.sb.Append("ReturnRewardData=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("activeTime");
		writer.sb.Append(':');
		
		writer.sb.Append(activeTime);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nowContinueLoginTimes");
		writer.sb.Append(':');
		
		writer.sb.Append(nowContinueLoginTimes);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastLoginDate");
		writer.sb.Append(':');
		
		writer.sb.Append(lastLoginDate);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastContinueLoginDate");
		writer.sb.Append(':');
		
		writer.sb.Append(lastContinueLoginDate);
		
		// Ends the last field's line so text appended after this dump starts on a new line.
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives every reference field a non-null value: empty collections, plus default nested objects
	/// that run their own initDefault. After this call the writers do not reach nullObjError for a
	/// top-level field. Numeric and bool fields keep whatever values they already hold.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		// The nested config is created and default-initialised before use, so its own fields are
		// also ready for writing.
		globalConfig=new GGlobalConfigData();
		globalConfig.initDefault();
		funcRewardListMap=new IntObjectMap<FuncRewardTipsData>();
		
		colorEggCDList=new LongList();
		
		colorEggsDataList=new SList<ColorEggsOneData>();
		
		loginRecordSet=new LongSet();
		
		recentRecordMap=new LongObjectMap<RecentRecordData>();
		
		returnReward=new ReturnRewardData();
		returnReward.initDefault();
	}
	
	/// <summary>
	/// Clears every field of this class back to zero, false or null after the base release. Nested
	/// objects and collections are only dropped here, not handed to the pool, so callers must not
	/// expect them to be reused from this method.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		totalLogin=0;
		// Once released, reference fields are null again, so an instance taken back into use needs
		// initDefault, a read, or a copy before it is written.
		globalConfig=null;
		hasReturnReward=false;
		funcRewardListMap=null;
		receiveColorEggs=0;
		colorEggCDList=null;
		colorEggsDataList=null;
		accActiveTime=0;
		loginRecordSet=null;
		recentRecordMap=null;
		returnReward=null;
		activeTime=0;
		nowContinueLoginTimes=0;
		lastLoginDate=0;
		lastContinueLoginDate=0;
	}
}
