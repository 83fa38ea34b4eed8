/*
 * Holds one DLC activity record (coins, level, current task, a building, unlock and completion
 * sets, accepted task-to-item pairs, tickets and flags) and plugs it into the BaseData serialize,
 * copy, compare, print and pool routines. The full and simple read/write pairs handle the same
 * fourteen fields in one fixed order, so each reader has to mirror its writer field by field. The
 * full pair also adds object framing and a type-tolerant read of the building. Copy, equality and
 * print methods walk the IntSet and IntIntMap containers through their raw key arrays, skipping
 * slots that hold the free value.
 */
using ShineEngine;

/** DLC活动数据(服务器,读写) */
public class DlcItemData:BaseData
{
	/// <summary>
	/// Type number the constructor stores in _dataID; DlcNewItemData uses 6314.
	/// </summary>
	public const int dataID=6168;
	
	/** id */
	public int id;
	/** 持有金币数量 */
	public int coinNum;
	/** 等级ID */
	public int lvId;
	/** 当前任务ID */
	public int taskId;
	
	/** 开拓建筑ID */
	public int buildID;
	
	/** 单个建筑数据 */
	public BuildingData buildingDO;
	/** 解锁物品集合（解锁代币） */
	public IntSet unlockItemSets;
	/** 票据数量 */
	public int ticket;
	/** 票据补充时间 */
	public long ticketRecoverTime;
	/** 完成任务集合 */
	public IntSet completeSets;
	/** 接受任务集合（任务ID,物品ID） */
	public IntIntMap acceptTasks;
	/** 领取奖励状态 */
	public bool rewarded;
	/** 是否免费试玩 */
	public bool freeTrial;
	/** 解锁时间（用于结算用） */
	public long createTime;
	
	public DlcItemData()
	{
		_dataID=dataID;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "DlcItemData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj returns a position that endReadObj takes at the end. Everything read
		// between them must follow the exact order toWriteBytesFull writes.
		int _lastPos=stream.startReadObj();
		
		id=stream.readInt();
		
		coinNum=stream.readInt();
		
		lvId=stream.readInt();
		
		taskId=stream.readInt();
		
		buildID=stream.readInt();
		
		{
			// The building arrives as any BaseData. A BuildingData is taken as is; any other type
			// has its fields copied into a fresh BuildingData.
			BaseData _subData=stream.readDataFullNotNull();
			
			if(_subData!=null)
			{
				if(_subData is BuildingData)
				{
					buildingDO=(BuildingData)_subData;
				}
				else
				{
					buildingDO=new BuildingData();
					
					// IsAssignableFrom is true when the received type is BuildingData or one of
					// its base types; any other type is reported through throwTypeReadError before
					// the shallow copy.
					if(!_subData.GetType().IsAssignableFrom(typeof(BuildingData)))
					{
						stream.throwTypeReadError(typeof(BuildingData),_subData.GetType());
					}
					
					buildingDO.shadowCopy(_subData);
				}
			}
			else
			{
				buildingDO=null;
			}
		}
		
		{
			// The count comes from writeLen on the write side. An existing set is emptied and
			// sized for it rather than replaced, so other holders of the same set see the new
			// contents.
			int _len=stream.readLen();
			
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(_len);
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			IntSet _dic=(IntSet)unlockItemSets;
			
			// Counting down only makes the loop run _len times; keys are added in stream order.
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key=stream.readInt();
				_dic.add(_key);
			}
		}
		
		ticket=stream.readInt();
		
		ticketRecoverTime=stream.readLong();
		
		{
			int _len=stream.readLen();
			
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(_len);
			}
			else
			{
				completeSets=new IntSet();
			}
			IntSet _dic=(IntSet)completeSets;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key=stream.readInt();
				_dic.add(_key);
			}
		}
		
		{
			int _len=stream.readLen();
			
			if(acceptTasks!=null)
			{
				acceptTasks.clear();
				acceptTasks.ensureCapacity(_len);
			}
			else
			{
				// A new map is presized to the count, while the sets are created without a size
				// hint.
				acceptTasks=new IntIntMap(_len);
			}
			IntIntMap _dic=(IntIntMap)acceptTasks;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key=stream.readInt();
				int _v=stream.readInt();
				// Each entry is a key int followed by its value int, matching the write side.
				_dic.put(_key,_v);
			}
		}
		
		rewarded=stream.readBoolean();
		
		freeTrial=stream.readBoolean();
		
		createTime=stream.readLong();
		
		stream.endReadObj(_lastPos);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Field order here defines the full wire format. Adding, removing or reordering a field
		// needs the same change in toReadBytesFull.
		int _lastIndex=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.writeInt(coinNum);
		
		stream.writeInt(lvId);
		
		stream.writeInt(taskId);
		
		stream.writeInt(buildID);
		
		if(buildingDO!=null)
		{
			stream.writeDataFullNotNull(buildingDO);
		}
		else
		{
			// A null building writes no bytes for this field and calls nullObjError instead.
			nullObjError("buildingDO");
		}
		
		if(unlockItemSets!=null)
		{
			// The count goes first so the reader knows how many keys follow.
			stream.writeLen(unlockItemSets.size());
			
			if(!unlockItemSets.isEmpty())
			{
				// Keys live in a raw slot array in which unused slots hold the free value. The
				// reader reads exactly size() keys, so only slots that differ from it are written.
				int _freeVal=unlockItemSets.getFreeValue();
				
				int[] _keys=unlockItemSets.getKeys();
				// Slots are walked from last to first, so the key order on the wire follows the
				// slot layout, not value order. The readers insert into a set or map, so they do
				// not depend on that order.
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockItemSets");
		}
		
		stream.writeInt(ticket);
		
		stream.writeLong(ticketRecoverTime);
		
		if(completeSets!=null)
		{
			stream.writeLen(completeSets.size());
			
			if(!completeSets.isEmpty())
			{
				int _freeVal=completeSets.getFreeValue();
				
				int[] _keys=completeSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						stream.writeInt(_k);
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
				int _freeVal=acceptTasks.getFreeValue();
				
				int[] _keys=acceptTasks.getKeys();
				// Values share indices with keys, so _values[_i] belongs to _keys[_i].
				int[] _values=acceptTasks.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						int _v=_values[_i];
						
						stream.writeInt(_k);
						stream.writeInt(_v);
					}
				}
			}
		}
		else
		{
			nullObjError("acceptTasks");
		}
		
		stream.writeBoolean(rewarded);
		
		stream.writeBoolean(freeTrial);
		
		stream.writeLong(createTime);
		
		stream.endWriteObj(_lastIndex);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		
		coinNum=stream.readInt();
		
		lvId=stream.readInt();
		
		taskId=stream.readInt();
		
		buildID=stream.readInt();
		
		// Unlike the full read, the result is cast straight to BuildingData, so a different data
		// type fails the cast instead of being shallow-copied. The simple pair also has no
		// startReadObj framing.
		buildingDO=(BuildingData)stream.readDataSimpleNotNull();
		
		{
			int _len=stream.readLen();
			
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(_len);
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			IntSet _dic=(IntSet)unlockItemSets;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key=stream.readInt();
				_dic.add(_key);
			}
		}
		
		ticket=stream.readInt();
		
		ticketRecoverTime=stream.readLong();
		
		{
			int _len=stream.readLen();
			
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(_len);
			}
			else
			{
				completeSets=new IntSet();
			}
			IntSet _dic=(IntSet)completeSets;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key=stream.readInt();
				_dic.add(_key);
			}
		}
		
		{
			int _len=stream.readLen();
			
			if(acceptTasks!=null)
			{
				acceptTasks.clear();
				acceptTasks.ensureCapacity(_len);
			}
			else
			{
				acceptTasks=new IntIntMap(_len);
			}
			IntIntMap _dic=(IntIntMap)acceptTasks;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key=stream.readInt();
				int _v=stream.readInt();
				_dic.put(_key,_v);
			}
		}
		
		rewarded=stream.readBoolean();
		
		freeTrial=stream.readBoolean();
		
		createTime=stream.readLong();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Uses the same field order as toReadBytesSimple, which has to mirror it. It matches the
		// full format except for the framing and the simple encoding of the building.
		stream.writeInt(id);
		
		stream.writeInt(coinNum);
		
		stream.writeInt(lvId);
		
		stream.writeInt(taskId);
		
		stream.writeInt(buildID);
		
		if(buildingDO!=null)
		{
			stream.writeDataSimpleNotNull(buildingDO);
		}
		else
		{
			nullObjError("buildingDO");
		}
		
		if(unlockItemSets!=null)
		{
			stream.writeLen(unlockItemSets.size());
			
			if(!unlockItemSets.isEmpty())
			{
				int _freeVal=unlockItemSets.getFreeValue();
				
				int[] _keys=unlockItemSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockItemSets");
		}
		
		stream.writeInt(ticket);
		
		stream.writeLong(ticketRecoverTime);
		
		if(completeSets!=null)
		{
			stream.writeLen(completeSets.size());
			
			if(!completeSets.isEmpty())
			{
				int _freeVal=completeSets.getFreeValue();
				
				int[] _keys=completeSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						stream.writeInt(_k);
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
				int _freeVal=acceptTasks.getFreeValue();
				
				int[] _keys=acceptTasks.getKeys();
				int[] _values=acceptTasks.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						int _v=_values[_i];
						
						stream.writeInt(_k);
						stream.writeInt(_v);
					}
				}
			}
		}
		else
		{
			nullObjError("acceptTasks");
		}
		
		stream.writeBoolean(rewarded);
		
		stream.writeBoolean(freeTrial);
		
		stream.writeLong(createTime);
	}
	
	/** 复制(潜拷贝) */
	protected override void toShadowCopy(BaseData data)
	{
		// An argument of another type leaves this object untouched and raises no error.
		if(!(data is DlcItemData))
			return;
		
		DlcItemData mData=(DlcItemData)data;
		
		id=mData.id;
		
		coinNum=mData.coinNum;
		
		lvId=mData.lvId;
		
		taskId=mData.taskId;
		
		buildID=mData.buildID;
		
		// Reference fields are shared, not duplicated. The building and all three containers
		// become the source's own objects, so changing a collection on either side changes both.
		buildingDO=mData.buildingDO;
		
		unlockItemSets=mData.unlockItemSets;
		
		ticket=mData.ticket;
		
		ticketRecoverTime=mData.ticketRecoverTime;
		
		completeSets=mData.completeSets;
		
		acceptTasks=mData.acceptTasks;
		
		rewarded=mData.rewarded;
		
		freeTrial=mData.freeTrial;
		
		createTime=mData.createTime;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is DlcItemData))
			return;
		
		DlcItemData mData=(DlcItemData)data;
		
		id=mData.id;
		
		coinNum=mData.coinNum;
		
		lvId=mData.lvId;
		
		taskId=mData.taskId;
		
		buildID=mData.buildID;
		
		if(mData.buildingDO!=null)
		{
			// The building is duplicated through clone. A null source building sets null here and
			// calls nullObjError.
			buildingDO=(BuildingData)mData.buildingDO.clone();
		}
		else
		{
			buildingDO=null;
			nullObjError("buildingDO");
		}
		
		// Each container is rebuilt key by key. This object's existing container is reused when
		// present, so it stays a separate object from the source's.
		if(mData.unlockItemSets!=null)
		{
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(mData.unlockItemSets.size());
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			IntSet _tDic=(IntSet)unlockItemSets;
			
			// An empty source skips the scan, and the cleared container here stays empty.
			if(!mData.unlockItemSets.isEmpty())
			{
				int _freeVal=mData.unlockItemSets.getFreeValue();
				
				int[] _keys=mData.unlockItemSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						int _newKey;
						
						_newKey=_k;
						
						_tDic.add(_newKey);
					}
				}
			}
		}
		else
		{
			// A null source container makes this one null as well, then reports it via
			// nullObjError.
			unlockItemSets=null;
			nullObjError("unlockItemSets");
		}
		
		ticket=mData.ticket;
		
		ticketRecoverTime=mData.ticketRecoverTime;
		
		if(mData.completeSets!=null)
		{
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(mData.completeSets.size());
			}
			else
			{
				completeSets=new IntSet();
			}
			IntSet _tDic=(IntSet)completeSets;
			
			if(!mData.completeSets.isEmpty())
			{
				int _freeVal=mData.completeSets.getFreeValue();
				
				int[] _keys=mData.completeSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						int _newKey;
						
						_newKey=_k;
						
						_tDic.add(_newKey);
					}
				}
			}
		}
		else
		{
			completeSets=null;
			nullObjError("completeSets");
		}
		
		if(mData.acceptTasks!=null)
		{
			if(acceptTasks!=null)
			{
				acceptTasks.clear();
				acceptTasks.ensureCapacity(mData.acceptTasks.size());
			}
			else
			{
				acceptTasks=new IntIntMap(mData.acceptTasks.size());
			}
			IntIntMap _tDic=(IntIntMap)acceptTasks;
			
			if(!mData.acceptTasks.isEmpty())
			{
				int _freeVal=mData.acceptTasks.getFreeValue();
				
				int[] _keys=mData.acceptTasks.getKeys();
				int[] _values=mData.acceptTasks.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						int _newKey;
						int _newValue;
						_newKey=_k;
						
						_newValue=_values[_i];
						
						_tDic.put(_newKey,_newValue);
					}
				}
			}
		}
		else
		{
			acceptTasks=null;
			nullObjError("acceptTasks");
		}
		
		rewarded=mData.rewarded;
		
		freeTrial=mData.freeTrial;
		
		createTime=mData.createTime;
	}
	
	/** 数据比较 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so the argument has to be a DlcItemData. Fields are compared in
		// wire order, and the first difference returns false.
		DlcItemData mData=(DlcItemData)data;
		
		if(id!=mData.id)
			return false;
		
		if(coinNum!=mData.coinNum)
			return false;
		
		if(lvId!=mData.lvId)
			return false;
		
		if(taskId!=mData.taskId)
			return false;
		
		if(buildID!=mData.buildID)
			return false;
		
		// Null and non-null count as different, two nulls count as equal, and two buildings are
		// compared by dataEquals.
		if(mData.buildingDO!=null)
		{
			if(buildingDO==null)
				return false;
			
			if(!buildingDO.dataEquals(mData.buildingDO))
				return false;
		}
		else if(buildingDO!=null)
		{
			return false;
		}
		
		if(mData.unlockItemSets!=null)
		{
			if(unlockItemSets==null)
				return false;
			
			IntSet _tDic=(IntSet)mData.unlockItemSets;
			
			// Equal sizes plus every key of this set being in the other proves the sets equal
			// without a reverse pass. For example, {3,5} against {3,7} has size 2 on both and
			// fails on 5.
			if(unlockItemSets.size()!=_tDic.size())
				return false;
			
			if(!unlockItemSets.isEmpty())
			{
				int _freeVal=unlockItemSets.getFreeValue();
				
				int[] _keys=unlockItemSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _key=_keys[_i];
					
					if(_key!=_freeVal)
					{
						if(!_tDic.contains(_key))
							return false;
						
					}
				}
			}
		}
		else if(unlockItemSets!=null)
		{
			return false;
		}
		
		if(ticket!=mData.ticket)
			return false;
		
		if(ticketRecoverTime!=mData.ticketRecoverTime)
			return false;
		
		if(mData.completeSets!=null)
		{
			if(completeSets==null)
				return false;
			
			IntSet _tDic=(IntSet)mData.completeSets;
			
			if(completeSets.size()!=_tDic.size())
				return false;
			
			if(!completeSets.isEmpty())
			{
				int _freeVal=completeSets.getFreeValue();
				
				int[] _keys=completeSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _key=_keys[_i];
					
					if(_key!=_freeVal)
					{
						if(!_tDic.contains(_key))
							return false;
						
					}
				}
			}
		}
		else if(completeSets!=null)
		{
			return false;
		}
		
		if(mData.acceptTasks!=null)
		{
			if(acceptTasks==null)
				return false;
			
			IntIntMap _tDic=(IntIntMap)mData.acceptTasks;
			
			if(acceptTasks.size()!=_tDic.size())
				return false;
			
			if(!acceptTasks.isEmpty())
			{
				int _freeVal=acceptTasks.getFreeValue();
				
				int[] _keys=acceptTasks.getKeys();
				int[] _values=acceptTasks.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _key=_keys[_i];
					
					if(_key!=_freeVal)
					{
						int _value=_values[_i];
						// The contains test stops a key missing from the other map from passing
						// when get's result for it happens to equal _value.
						int _otherV=_tDic.get(_key);
						
						if(_value!=_otherV || !_tDic.contains(_key))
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
		
		if(rewarded!=mData.rewarded)
			return false;
		
		if(freeTrial!=mData.freeTrial)
			return false;
		
		if(createTime!=mData.createTime)
			return false;
		
		return true;
	}
	
	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each scalar field prints as one tab-indented name:value line.
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("coinNum");
		writer.sb.Append(':');
		writer.sb.Append(coinNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lvId");
		writer.sb.Append(':');
		writer.sb.Append(lvId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("buildID");
		writer.sb.Append(':');
		writer.sb.Append(buildID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("buildingDO");
		writer.sb.Append(':');
		
		// A null building prints BuildingData=null in place of nested content.
		if(buildingDO!=null)
		{
			buildingDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("BuildingData=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("unlockItemSets");
		writer.sb.Append(':');
		
		// A container prints a type label, then either its size in parentheses and a braced block
		// with one entry per line, or =null. A set holding 4 and 9 prints
		// unlockItemSets:Set<int>(2), followed by the block.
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
				int _freeVal=unlockItemSets.getFreeValue();
				
				int[] _keys=unlockItemSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(_k);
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
		writer.sb.Append("ticket");
		writer.sb.Append(':');
		writer.sb.Append(ticket);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("ticketRecoverTime");
		writer.sb.Append(':');
		writer.sb.Append(ticketRecoverTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("completeSets");
		writer.sb.Append(':');
		
		writer.sb.Append("Set<int>");
		
		if(completeSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!completeSets.isEmpty())
			{
				int _freeVal=completeSets.getFreeValue();
				
				int[] _keys=completeSets.getKeys();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(_k);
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
				int _freeVal=acceptTasks.getFreeValue();
				
				int[] _keys=acceptTasks.getKeys();
				int[] _values=acceptTasks.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						int _v=_values[_i];
						
						// Map entries print as key:value, each on its own tab-indented line.
						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');
						writer.sb.Append(_v);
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
		writer.sb.Append("rewarded");
		writer.sb.Append(':');
		// StringBuilder.Append on a bool writes True or False.
		writer.sb.Append(rewarded);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("freeTrial");
		writer.sb.Append(':');
		writer.sb.Append(freeTrial);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("createTime");
		writer.sb.Append(':');
		writer.sb.Append(createTime);
		writer.writeEnter();
	}
	
	/** 初始化初值 */
	public override void initDefault()
	{
		// Every reference field gets an empty instance, so the write and copy methods find no null
		// to report on a freshly initialized object.
		buildingDO=new BuildingData();
		buildingDO.initDefault();
		
		unlockItemSets=new IntSet();
		
		completeSets=new IntSet();
		
		acceptTasks=new IntIntMap();
	}
	
	/** 返回对象池 */
	protected override void toRelease(DataPool pool)
	{
		// Resets each field to its zero value for reuse from the pool. The building and containers
		// are dropped rather than cleared, so a reused object needs initDefault or a read to get
		// them back.
		id=0;
		
		coinNum=0;
		
		lvId=0;
		
		taskId=0;
		
		buildID=0;
		
		buildingDO=null;
		
		unlockItemSets=null;
		
		ticket=0;
		
		ticketRecoverTime=0L;
		
		completeSets=null;
		
		acceptTasks=null;
		
		rewarded=false;
		
		freeTrial=false;
		
		createTime=0L;
	}
}
