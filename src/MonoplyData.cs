/*
 * Holds one player's state for a dice-and-board activity: position, map, points, loop counters,
 * the current reward data, a list of random rewards, a collected-item tally and a task id. It
 * moves through a full binary form framed by startReadObj/endReadObj, a simple unframed form,
 * shallow and deep copies, a field-by-field equality check and a readable text dump. Every reader
 * and writer walks the fields in the same fixed order, so a field added or moved in one must be
 * matched in all four. initDefault fills the reference fields, and toRelease empties them for
 * pooling.
 */
using ShineEngine;


/// <summary>
/// 地图数据(userFomData)
///</summary>
public class MonoplyData:BaseData
{
	/** 数据ID */
	public const int dataID=6261;
	
	/** 当前位置 */
	public int position=0;
	
	/** 地图ID */
	public int mapId=0;
	
	/** 累积rewardValue */
	public long accPoints=0L;
	
	/** 当前点骰子积分 */
	public long stepPoints=0L;
	
	/** 骰子循环次数 */
	public int loopNum=0;
	
	/** 活动开启玩家等级 */
	public int activityOpenLv=0;
	
	/** 当前轮次登陆奖励 */
	public DIntData loopReward;
	
	/** 当前轮次摇骰子次数 */
	public int loopAccNum=0;
	
	/** 配置的轮次 */
	public int lvIndex=0;
	
	/** 当前随机奖励 */
	public ItemData randReward;
	
	/** 当前点积分内的随机奖励 */
	public SList<ItemData> randRewards;
	
	/** 当前需要交付的任务 */
	public int currTaskId=0;
	
	/** 收集物品记录表，key-物品ID，value-交付数量 */
	public IntIntMap collectorItemMap;
	/// <summary>
	/// Sets the constant data ID so the base machinery can tell which type the instance holds.
	/// Reference fields stay null until initDefault or a read fills them.
	/// </summary>
	public MonoplyData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反序列化用)
	///</summary>
	public override string getDataClassName()
	{ 
		// Returns a fixed literal rather than a reflected name, so a subclass reports this same
		// name unless it overrides the method.
		return "MonoplyData";
	}

	/// <summary>
	/// 读取字节流
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_;
		
		// The offset returned here goes back to endReadObj after the last field, bracketing the
		// whole object. Fields are read in exactly the order toWriteBytesFull writes them.
		_off_=stream.startReadObj();
		
		position=stream.readInt();
		
		mapId=stream.readInt();
		
		accPoints=stream.readLong();
		
		stepPoints=stream.readLong();
		
		loopNum=stream.readInt();
		
		activityOpenLv=stream.readInt();
		
		// A new DIntData from createData(1) replaces any existing one on every read. There is no
		// null marker for this field, and the writer never emits one.
		loopReward=(DIntData)stream.createData(1);
		loopReward.readBytesFull(stream);
		
		loopAccNum=stream.readInt();
		
		lvIndex=stream.readInt();
		
		{
			// If the returned BaseData is already an ItemData it is kept as is. Otherwise a new
			// ItemData is made and the read object's fields are shadow-copied into it.
			BaseData randRewardT=stream.readDataFullNotNull();
			if(randRewardT!=null)
			{
				if(randRewardT is ItemData)
				{
					randReward=(ItemData)randRewardT;
				}
				else
				{
					randReward=new ItemData();
					// The fallback accepts only ItemData itself or a type ItemData derives from.
					// Any unrelated type goes to throwTypeReadError before the copy.
					if(!(randRewardT.GetType().IsAssignableFrom(typeof(ItemData))))
					{
						stream.throwTypeReadError(typeof(ItemData),randRewardT.GetType());
					}
					randReward.shadowCopy(randRewardT);
				}
			}
			else
			{
				randReward=null;
			}
		}
		
		{
			// An existing list is cleared and reused, so other holders of the same list see the
			// new contents. A new list is made only when the field is null.
			int _len_=stream.readLen();
			if(randRewards!=null)
			{
				randRewards.clear();
				randRewards.ensureCapacity(_len_);
			}
			else
			{
				randRewards=new SList<ItemData>();
			}
			
			SList<ItemData> _tempList1=randRewards;
			int _length_1=_len_ - 1;
			// Counts down from len-1 to 0 only as a repeat counter, while elements are appended in
			// stream order. A length of 3 runs three times, and a length of 0 reads nothing.
			for(int _i_1=_length_1;_i_1 >= 0;--_i_1)
			{
				ItemData _temp;
				BaseData _tempT=stream.readDataFullNotNull();
				if(_tempT!=null)
				{
					if(_tempT is ItemData)
					{
						_temp=(ItemData)_tempT;
					}
					else
					{
						_temp=new ItemData();
						if(!(_tempT.GetType().IsAssignableFrom(typeof(ItemData))))
						{
							stream.throwTypeReadError(typeof(ItemData),_tempT.GetType());
						}
						_temp.shadowCopy(_tempT);
					}
				}
				else
				{
					_temp=null;
				}
				
				_tempList1.add(_temp);
			}
		}
		
		{
			int _len_=stream.readLen();
			if(collectorItemMap!=null)
			{
				collectorItemMap.clear();
				collectorItemMap.ensureCapacity(_len_);
			}
			else
			{
				// Each entry on the wire is two ints, key then value. A null map is created with
				// the read length as its starting capacity.
				collectorItemMap=new IntIntMap(_len_);
			}
			
			IntIntMap _tempMap1=collectorItemMap;
			int _length_1=_len_ - 1;
			for(int _i_1=_length_1;_i_1 >= 0;--_i_1)
			{
				int _key;
				int _val;
				
				_key=stream.readInt();
				
				_val=stream.readInt();
				
				_tempMap1.put(_key,_val);
			}
		}
		
		// currTaskId comes after the map on the wire even though it is declared before it, and
		// every reader and writer keeps this order.
		currTaskId=stream.readInt();
		
		stream.endReadObj(_off_);
	}

	/// <summary>
	/// 写入字节流
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull's reader field for field. Reference fields carry no null flag,
		// so a null one calls nullObjError and writes nothing for that field.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(position);
		
		stream.writeInt(mapId);
		
		stream.writeLong(accPoints);
		
		stream.writeLong(stepPoints);
		
		stream.writeInt(loopNum);
		
		stream.writeInt(activityOpenLv);
		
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
		
		if(randReward!=null)
		{
			stream.writeDataFullNotNull(randReward);
		}
		else
		{
			nullObjError("randReward");
		}
		
		if(randRewards!=null)
		{
			// The count written is size(), and the loop then walks the backing array from
			// getValues() up to length(). A null element calls nullObjError instead of being
			// written.
			stream.writeLen(randRewards.size());
			
			if(!randRewards.isEmpty())
			{
				ItemData[] _values=randRewards.getValues();
				for(int i=0,len=randRewards.length();i<len;++i)
				{
					ItemData v1=_values[i];
					if(v1!=null)
					{
						stream.writeDataFullNotNull(v1);
					}
					else
					{
						nullObjError("randRewardsV");
					}
				}
			}
		}
		else
		{
			nullObjError("randRewards");
		}
		
		if(collectorItemMap!=null)
		{
			stream.writeLen(collectorItemMap.size());
			
			if(!collectorItemMap.isEmpty())
			{
				// Keys sit in a slot array where the free value marks empty slots. The loop scans
				// all slots from the end and writes only occupied ones, so entry order follows
				// slot layout, not insertion. Example: slots [free,7,free,3] with values [_,1,_,4]
				// write length 2, then 3,4, then 7,1.
				int _freeVal=collectorItemMap.getFreeValue();
				int[] _keys=collectorItemMap.getKeys();
				int[] values=collectorItemMap.getValues();
				int _k1;
				int _v1;
				for(int i=_keys.Length-1;i >= 0;--i)
				{
					if((_k1=_keys[i])!=_freeVal)
					{
						_v1=values[i];
						stream.writeInt(_k1);
						
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("collectorItemMap");
		}
		
		stream.writeInt(currTaskId);
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full reader, but without the startReadObj/endReadObj framing and
		// using the simple-form reads.
		position=stream.readInt();
		
		mapId=stream.readInt();
		
		accPoints=stream.readLong();
		
		stepPoints=stream.readLong();
		
		loopNum=stream.readInt();
		
		activityOpenLv=stream.readInt();
		
		loopReward=(DIntData)stream.createData(1);
		loopReward.readBytesSimple(stream);
		
		loopAccNum=stream.readInt();
		
		lvIndex=stream.readInt();
		
		// Here the read object is cast straight to ItemData with no shadow-copy fallback, so any
		// other type raises InvalidCastException.
		randReward=(ItemData)stream.readDataSimpleNotNull();
		
		{
			int _len_=stream.readLen();
			if(randRewards!=null)
			{
				randRewards.clear();
				randRewards.ensureCapacity(_len_);
			}
			else
			{
				randRewards=new SList<ItemData>();
			}
			
			SList<ItemData> _tempList1=randRewards;
			int _length_=_len_ - 1;
			for(int _i_=_length_;_i_ >= 0;--_i_)
			{
				ItemData _temp;
				_temp=(ItemData)(stream.readDataSimpleNotNull());
				
				_tempList1.add(_temp);
			}
		}
		
		{
			int _len_=stream.readLen();
			if(collectorItemMap!=null)
			{
				collectorItemMap.clear();
				collectorItemMap.ensureCapacity(_len_);
			}
			else
			{
				collectorItemMap=new IntIntMap(_len_);
			}
			
			IntIntMap _tempMap1=collectorItemMap;
			int _length_=_len_ - 1;
			for(int _i_=_length_;_i_ >= 0;--_i_)
			{
				int _key;
				int _val;
				
				_key=stream.readInt();
				
				_val=stream.readInt();
				
				_tempMap1.put(_key,_val);
			}
		}
		
		currTaskId=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Must remain the exact counterpart of toReadBytesSimple. Null reference fields are
		// reported through nullObjError, just as in the full writer.
		stream.writeInt(position);
		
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
		
		if(randReward!=null)
		{
			stream.writeDataSimpleNotNull(randReward);
		}
		else
		{
			nullObjError("randReward");
		}
		
		if(randRewards!=null)
		{
			stream.writeLen(randRewards.size());
			
			if(!randRewards.isEmpty())
			{
				ItemData[] _values=randRewards.getValues();
				for(int i=0,len=randRewards.length();i<len;++i)
				{
					ItemData v1=_values[i];
					if(v1!=null)
					{
						stream.writeDataSimpleNotNull(v1);
					}
					else
					{
						nullObjError("randRewardsV");
					}
				}
			}
		}
		else
		{
			nullObjError("randRewards");
		}
		
		if(collectorItemMap!=null)
		{
			stream.writeLen(collectorItemMap.size());
			
			if(!collectorItemMap.isEmpty())
			{
				int _freeVal=collectorItemMap.getFreeValue();
				int[] _keys=collectorItemMap.getKeys();
				int[] values=collectorItemMap.getValues();
				int _k1;
				int _v1;
				for(int i=_keys.Length-1;i >= 0;--i)
				{
					if((_k1=_keys[i])!=_freeVal)
					{
						_v1=values[i];
						stream.writeInt(_k1);
						
						stream.writeInt(_v1);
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
	/// 复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Copies only when the source is a MonoplyData and otherwise leaves this instance
		// untouched. Reference fields are assigned, not copied, so both objects then share
		// loopReward, randReward, the list and the map, and a change through one shows in the
		// other.
		if(!(data is MonoplyData))
			return;
		
		MonoplyData mData=(MonoplyData)data;
		
		position=mData.position;
		
		mapId=mData.mapId;
		
		accPoints=mData.accPoints;
		
		stepPoints=mData.stepPoints;
		
		loopNum=mData.loopNum;
		
		activityOpenLv=mData.activityOpenLv;
		
		loopReward=mData.loopReward;
		
		loopAccNum=mData.loopAccNum;
		
		lvIndex=mData.lvIndex;
		
		randReward=mData.randReward;
		
		randRewards=mData.randRewards;
		
		collectorItemMap=mData.collectorItemMap;
		
		currTaskId=mData.currTaskId;
		
	}

	/// <summary>
	/// 复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		// Value fields are assigned. loopReward is rebuilt through BytesControl.createData(1) plus
		// copy, and ItemData objects are cloned. The list and map are refilled entry by entry,
		// reusing this instance's containers when they exist.
		if(!(data is MonoplyData))
			return;
		
		MonoplyData mData=(MonoplyData)data;
		
		position=mData.position;
		
		mapId=mData.mapId;
		
		accPoints=mData.accPoints;
		
		stepPoints=mData.stepPoints;
		
		loopNum=mData.loopNum;
		
		activityOpenLv=mData.activityOpenLv;
		
		if(mData.loopReward!=null)
		{
			loopReward=(DIntData)BytesControl.createData(1);
			loopReward.copy(mData.loopReward);
		}
		else
		{
			// A null source field leaves this field null too and reports it through nullObjError.
			// The same pattern repeats for each reference field below.
			loopReward=null;
			nullObjError("loopReward");
		}
		
		loopAccNum=mData.loopAccNum;
		
		lvIndex=mData.lvIndex;
		
		if(mData.randReward!=null)
		{
			randReward=(ItemData)mData.randReward.clone();
		}
		else
		{
			randReward=null;
			nullObjError("randReward");
		}
		
		if(mData.randRewards!=null)
		{
			if(randRewards!=null)
			{
				randRewards.clear();
				randRewards.ensureCapacity(mData.randRewards.size());
			}
			else
			{
				randRewards=new SList<ItemData>();
			}
			
			SList<ItemData> _tempList2=randRewards;
			if(!mData.randRewards.isEmpty())
			{
				ItemData[] _values=mData.randRewards.getValues();
				ItemData _v2;
				
				for(int i=0,len=mData.randRewards.length();i<len;++i)
				{
					ItemData v2=_values[i];
					if(v2!=null)
					{
						_v2=(ItemData)v2.clone();
					}
					else
					{
						_v2=null;
						// A null element is still added as null, so indices stay aligned with the
						// source list.
						nullObjError("randRewardsU");
					}
					_tempList2.add(_v2);
				}
			}
		}
		else
		{
			randRewards=null;
			nullObjError("randRewards");
		}
		
		if(mData.collectorItemMap!=null)
		{
			if(collectorItemMap!=null)
			{
				collectorItemMap.clear();
				collectorItemMap.ensureCapacity(mData.collectorItemMap.size());
			}
			else
			{
				collectorItemMap=new IntIntMap(mData.collectorItemMap.size());
			}
			
			IntIntMap _tempMap2=collectorItemMap;
			
			if(!mData.collectorItemMap.isEmpty())
			{
				// Same occupied-slot scan as the writers. Ints go straight into put with no
				// cloning.
				int _freeVal=mData.collectorItemMap.getFreeValue();
				int[] _keys=mData.collectorItemMap.getKeys();
				int[] values=mData.collectorItemMap.getValues();
				int _k2;
				int _v2;
				int _k3;
				int _v3;
				for(int i=_keys.Length-1;i >= 0;--i)
				{
					if((_k2=_keys[i])!=_freeVal)
					{
						_v2=values[i];
						
						_k3=_k2;
						_v3=_v2;
						_tempMap2.put(_k3,_v3);
					}
				}
			}
		}
		else
		{
			collectorItemMap=null;
			nullObjError("collectorItemMap");
		}
		
		currTaskId=mData.currTaskId;
		
	}

	/// <summary>
	/// 是否数据相同
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the caller must pass a MonoplyData or an
		// InvalidCastException results. The first differing field returns false.
		MonoplyData mData=(MonoplyData)data;
		
		if(this.position!=mData.position)
		{
			return false;
		}
		
		if(this.mapId!=mData.mapId)
		{
			return false;
		}
		
		if(this.accPoints!=mData.accPoints)
		{
			return false;
		}
		
		if(this.stepPoints!=mData.stepPoints)
		{
			return false;
		}
		
		if(this.loopNum!=mData.loopNum)
		{
			return false;
		}
		
		if(this.activityOpenLv!=mData.activityOpenLv)
		{
			return false;
		}
		
		// Null-aware comparison: two nulls are equal, one null is unequal, and two objects are
		// compared with dataEquals.
		if(mData.loopReward!=null)
		{
			if(loopReward==null)
			{
				return false;
			}
			if(!loopReward.dataEquals(mData.loopReward))
			{
				return false;
			}
		}
		else if(loopReward!=null)
		{
			return false;
		}
		
		if(this.loopAccNum!=mData.loopAccNum)
		{
			return false;
		}
		
		if(this.lvIndex!=mData.lvIndex)
		{
			return false;
		}
		
		if(mData.randReward!=null)
		{
			if(randReward==null)
			{
				return false;
			}
			if(!randReward.dataEquals(mData.randReward))
			{
				return false;
			}
		}
		else if(randReward!=null)
		{
			return false;
		}
		
		if(mData.randRewards!=null)
		{
			if(randRewards==null)
			{
				return false;
			}
			// Lists match only if their sizes agree and their elements agree index by index, so
			// the same items in another order compare unequal.
			if(randRewards.size()!=mData.randRewards.size())
			{
				return false;
			}
			SList<ItemData> v1=this.randRewards;
			SList<ItemData> v2=mData.randRewards;
			
			int _len1=v1.size();
			ItemData _value1;
			ItemData _value2;
			
			for(int _i1=0;_i1 < _len1;++_i1)
			{
				_value1=v1.get(_i1);
				_value2=v2.get(_i1);
				
				if(_value2!=null)
				{
					if(_value1==null)
					{
						return false;
					}
					if(!_value1.dataEquals(_value2))
					{
						return false;
					}
				}
				else
				{
					if(_value1!=null)
					{
						return false;
					}
				}
			}
		}
		else if(randRewards!=null)
		{
			return false;
		}
		
		if(mData.collectorItemMap!=null)
		{
			if(collectorItemMap==null)
			{
				return false;
			}
			// Maps are compared regardless of order. After the size check, each occupied key of
			// this map is looked up in the other. contains is also tested, so a key missing from
			// the other map is not passed just because get returned an equal value.
			if(collectorItemMap.size()!=mData.collectorItemMap.size())
			{
				return false;
			}
			IntIntMap v1=mData.collectorItemMap;
			
			if(!collectorItemMap.isEmpty())
			{
				int _freeVal1=collectorItemMap.getFreeValue();
				int[] keys1=collectorItemMap.getKeys();
				int[] values1=collectorItemMap.getValues();
				
				int _k1;
				int _v1;
				int _v2;
				
				for(int i1=keys1.Length-1;i1 >= 0;--i1)
				{
					if((_k1=keys1[i1])!=_freeVal1)
					{
						_v1=values1[i1];
						_v2=v1.get(_k1);
						if(_v1!=_v2 || !v1.contains(_k1))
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
		
		if(this.currTaskId!=mData.currTaskId)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes one "name:value" line per field in wire order, indented by writeTabs. Nested data
		// writes its own text through writeDataString.
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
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
		writer.sb.Append("randReward");
		writer.sb.Append(':');
		if(randReward!=null)
		{
			randReward.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ItemData=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("randRewards");
		writer.sb.Append(':');
		// Containers print a type label and their size in parentheses, then a braced block of
		// "index:value" or "key:value" lines. A null container prints the label followed by
		// "=null".
		writer.sb.Append("List<ItemData>");
		if(randRewards!=null)
		{
			SList<ItemData> v1=randRewards;
			int listLen1=v1.size();
			
			writer.sb.Append('(');
			writer.sb.Append(listLen1);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1 < listLen1;++i1)
			{
				ItemData v2=v1.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				if(v2!=null)
				{
					v2.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData=null");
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
				int _freeVal1=collectorItemMap.getFreeValue();
				int[] keys1=collectorItemMap.getKeys();
				int[] values1=collectorItemMap.getValues();
				int k1;
				int v1;
				for(int i1=keys1.Length-1;i1 >= 0;--i1)
				{
					if((k1=keys1[i1])!=_freeVal1)
					{
						v1=values1[i1];
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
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
	///</summary>
	public override void initDefault()
	{
		// Gives all four reference fields non-null values, so the writers can run on a fresh
		// instance without hitting nullObjError. Value fields keep their zero defaults.
		loopReward=new DIntData();
		loopReward.initDefault();
		
		randReward=new ItemData();
		randReward.initDefault();
		
		randRewards=new SList<ItemData>();
		
		collectorItemMap=new IntIntMap();
		
	}

	/// <summary>
	/// 重置数据(减少对象创建开销)
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroes value fields and drops every reference instead of clearing it. A reused instance
		// therefore needs initDefault or a read before it can be written or deep-copied from.
		position=0;
		
		mapId=0;
		
		accPoints=0L;
		
		stepPoints=0L;
		
		loopNum=0;
		
		activityOpenLv=0;
		
		loopReward=null;
		
		loopAccNum=0;
		
		lvIndex=0;
		
		randReward=null;
		
		randRewards=null;
		
		collectorItemMap=null;
		
		currTaskId=0;
		
	}
}
