/*
 * Holds one player's community state: the current and last-left community IDs, three timestamps,
 * two sets of long IDs, a list of help records, three int-keyed maps of achievement and activity
 * records, and a gift flag. It also implements the BaseData hooks that read and write that state
 * as bytes in a full and a simple form, copy it shallowly or deeply, compare it, print it as text,
 * fill defaults and reset it for pooling. Every reader and writer handles the fields in the same
 * fixed order, so a change to one method's order must be made in all four. The writers and toCopy
 * report a null collection through nullObjError; initDefault or a read must run first so that none
 * is null.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// Each hook below is a protected override called through BaseData, so the fields are the only
/// state the methods share.
/// </summary>
public class CommunityPartData:BaseData
{
	/// <summary>
	/// Type id for this data class; the constructor copies it into the inherited _dataID.
	/// </summary>
	public const int dataID=13200;
	
	/** 当前公会ID */
	public long communityID;
	
	/** 上次离开公会ID */
	public long lastExitCommunityID;
	
	/** 最后一次发送道具时间 */
	public long sendItemTime;
	
	/// <summary>
	/// Serialized fourth, after lastExitCommunityID and before sendItemTime, which is not the order
	/// the fields are declared in.
	/// </summary>
	public long sendTicketTime;
	
	/** 已为哪些物品实例支援过 */
	public LongSet helpedItemInstanceIDSet;
	
	/// <summary>
	/// The only ordered collection here: equality compares it position by position, and the full
	/// read may append null entries to it.
	/// </summary>
	public SList<CommunityHelpPlayersData> helpPlayerList;
	
	/// <summary>
	/// A set of long IDs stored and serialized the same way as helpedItemInstanceIDSet, third among
	/// the collections in the stream.
	/// </summary>
	public LongSet receiverInstanceIdSet;
	
	/** 成就数据 */
	public IntObjectMap<AchievementData> runningDatas;
	
	/** 成就完成数据 */
	public IntObjectMap<AchievementCompleteData> completeTaskIDMap;
	
	/** 公会活动玩家数据 */
	public IntObjectMap<CommunityActivityPlayerBaseData> activityDataMap;

	/** 是否有礼物活动未领取记录 */
	public bool haveUnclaimedGift;

	/// <summary>
	/// Declared last but serialized second, straight after communityID, in every reader and writer.
	/// </summary>
	public long exitCommunityTime;

	/// <summary>
	/// Only sets the type id; the collections stay null until initDefault, a read or toCopy creates
	/// them.
	/// </summary>
	public CommunityPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns the class name as a literal string, so renaming the class does not change this
	/// value.
	/// </summary>
	public override string getDataClassName()
	{
		return "CommunityPartData";
	}
	
	/** 读取字节流(完整) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj and the matching endReadObj at the end bracket this object's bytes in the
		// full format; the simple format has no such bracket.
		var _startPos=stream.startReadObj();
		// The scalar order is communityID, exitCommunityTime, lastExitCommunityID, sendTicketTime,
		// sendItemTime, and it must match toWriteBytesFull exactly or every later field is read
		// from the wrong bytes.
		communityID=stream.readLong();
		exitCommunityTime=stream.readLong();
		lastExitCommunityID=stream.readLong();
		sendTicketTime=stream.readLong();
		sendItemTime=stream.readLong();
		{
			// Each collection is a length prefix followed by that many entries; an existing set is
			// cleared and resized in place rather than replaced, so any outside reference to it
			// sees the new contents.
			int len=stream.readLen();
			if(helpedItemInstanceIDSet!=null)
			{
				helpedItemInstanceIDSet.clear();
				helpedItemInstanceIDSet.ensureCapacity(len);
			}
			else
			{
				helpedItemInstanceIDSet=new LongSet();
			}
			LongSet v_helpedItemInstanceIDSet=helpedItemInstanceIDSet;
			// The loop only counts down len entries; a set has no order, so counting down does not
			// affect the result. For example, len 3 reads three longs.
			for(int i=len-1;i>=0;--i)
			{
				long v_key;
				v_key=stream.readLong();
				v_helpedItemInstanceIDSet.add(v_key);
			}
		}
		{
			int len=stream.readLen();
			if(helpPlayerList!=null)
			{
				helpPlayerList.clear();
				helpPlayerList.ensureCapacity(len);
			}
			else
			{
				helpPlayerList=new SList<CommunityHelpPlayersData>();
			}
			SList<CommunityHelpPlayersData> v_helpPlayerList=helpPlayerList;
			for(int i=len-1;i>=0;--i)
			{
				CommunityHelpPlayersData v_key;
				BaseData _tmp_0_;
				// A null result from readDataFullNotNull is kept as a null list entry, so the list
				// length always equals the length read.
				if((_tmp_0_=stream.readDataFullNotNull())!=null)
				{
					// An object that is already a CommunityHelpPlayersData, or a subclass of it,
					// is used as it is.
					if(_tmp_0_ is CommunityHelpPlayersData)
					{
						v_key=(CommunityHelpPlayersData)_tmp_0_;
					}
					else
					{
						v_key=new CommunityHelpPlayersData();
						// Otherwise the read object must be CommunityHelpPlayersData's own type or
						// one of its base types; if it is not, throwTypeReadError is called, and
						// shadowCopy then moves its fields into a fresh CommunityHelpPlayersData.
						if(!(_tmp_0_.GetType().IsAssignableFrom(typeof(CommunityHelpPlayersData))))
						{
							stream.throwTypeReadError(typeof(CommunityHelpPlayersData),_tmp_0_.GetType());
						}
						v_key.shadowCopy(_tmp_0_);
					}
				}
				else
				{
					v_key=null;
				}
				v_helpPlayerList.add(v_key);
			}
		}
		{
			int len=stream.readLen();
			if(receiverInstanceIdSet!=null)
			{
				receiverInstanceIdSet.clear();
				receiverInstanceIdSet.ensureCapacity(len);
			}
			else
			{
				receiverInstanceIdSet=new LongSet();
			}
			LongSet v_receiverInstanceIdSet=receiverInstanceIdSet;
			for(int i=len-1;i>=0;--i)
			{
				long v_key;
				v_key=stream.readLong();
				v_receiverInstanceIdSet.add(v_key);
			}
		}
		{
			int len=stream.readLen();
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(len);
			}
			else
			{
				// A new map is created with the read length as its capacity, so filling it needs
				// no regrowth.
				runningDatas=new IntObjectMap<AchievementData>(len);
			}
			IntObjectMap<AchievementData> v_runningDatas=runningDatas;
			for(int i=len-1;i>=0;--i)
			{
				AchievementData v_key;
				BaseData _tmp_0_;
				if((_tmp_0_=stream.readDataFullNotNull())!=null)
				{
					if(_tmp_0_ is AchievementData)
					{
						v_key=(AchievementData)_tmp_0_;
					}
					else
					{
						v_key=new AchievementData();
						if(!(_tmp_0_.GetType().IsAssignableFrom(typeof(AchievementData))))
						{
							stream.throwTypeReadError(typeof(AchievementData),_tmp_0_.GetType());
						}
						v_key.shadowCopy(_tmp_0_);
					}
				}
				else
				{
					v_key=null;
				}
				// Entries of runningDatas carry no separate key in the stream: each record is
				// stored under its own id field, so two records with the same id leave only the
				// later one.
				v_runningDatas.put(v_key.id,v_key);
			}
		}
		{
			int len=stream.readLen();
			if(completeTaskIDMap!=null)
			{
				completeTaskIDMap.clear();
				completeTaskIDMap.ensureCapacity(len);
			}
			else
			{
				completeTaskIDMap=new IntObjectMap<AchievementCompleteData>(len);
			}
			IntObjectMap<AchievementCompleteData> v_completeTaskIDMap=completeTaskIDMap;
			for(int i=len-1;i>=0;--i)
			{
				int v_mapKey;
				// In completeTaskIDMap and activityDataMap each entry is an int key followed by
				// its record, and the key comes from the stream, not from the record.
				v_mapKey=stream.readInt();
				AchievementCompleteData v_mapValue;
				BaseData _tmp_1_;
				if((_tmp_1_=stream.readDataFullNotNull())!=null)
				{
					if(_tmp_1_ is AchievementCompleteData)
					{
						v_mapValue=(AchievementCompleteData)_tmp_1_;
					}
					else
					{
						v_mapValue=new AchievementCompleteData();
						if(!(_tmp_1_.GetType().IsAssignableFrom(typeof(AchievementCompleteData))))
						{
							stream.throwTypeReadError(typeof(AchievementCompleteData),_tmp_1_.GetType());
						}
						v_mapValue.shadowCopy(_tmp_1_);
					}
				}
				else
				{
					v_mapValue=null;
				}
				v_completeTaskIDMap.put(v_mapKey,v_mapValue);
			}
		}
		{
			int len=stream.readLen();
			if(activityDataMap!=null)
			{
				activityDataMap.clear();
				activityDataMap.ensureCapacity(len);
			}
			else
			{
				activityDataMap=new IntObjectMap<CommunityActivityPlayerBaseData>(len);
			}
			IntObjectMap<CommunityActivityPlayerBaseData> v_activityDataMap=activityDataMap;
			for(int i=len-1;i>=0;--i)
			{
				int v_mapKey;
				v_mapKey=stream.readInt();
				CommunityActivityPlayerBaseData v_mapValue;
				BaseData _tmp_2_;
				if((_tmp_2_=stream.readDataFullNotNull())!=null)
				{
					if(_tmp_2_ is CommunityActivityPlayerBaseData)
					{
						v_mapValue=(CommunityActivityPlayerBaseData)_tmp_2_;
					}
					else
					{
						v_mapValue=new CommunityActivityPlayerBaseData();
						if(!(_tmp_2_.GetType().IsAssignableFrom(typeof(CommunityActivityPlayerBaseData))))
						{
							stream.throwTypeReadError(typeof(CommunityActivityPlayerBaseData),_tmp_2_.GetType());
						}
						v_mapValue.shadowCopy(_tmp_2_);
					}
				}
				else
				{
					v_mapValue=null;
				}
				v_activityDataMap.put(v_mapKey,v_mapValue);
			}
		}
		// The gift flag is the last field in both formats.
		haveUnclaimedGift=stream.readBoolean();
		stream.endReadObj(_startPos);
	}
	
	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// startWriteObj returns the position that endWriteObj needs, so the two calls must stay
		// paired around all the field writes.
		var _startPos=stream.startWriteObj();
		stream.writeLong(communityID);
		stream.writeLong(exitCommunityTime);
		stream.writeLong(lastExitCommunityID);
		stream.writeLong(sendTicketTime);
		stream.writeLong(sendItemTime);
		// A null collection writes nothing and only calls nullObjError with the field name;
		// otherwise its size() is written before any of its entries.
		if(helpedItemInstanceIDSet!=null)
		{
			stream.writeLen(helpedItemInstanceIDSet.size());
			if(!helpedItemInstanceIDSet.isEmpty())
			{
				long _key;
				// The key array covers the whole table, not just the stored keys, so slots equal
				// to getFreeValue are empty and skipped. For example, an 8-slot array holding 3
				// keys writes length 3 followed by 3 longs.
				long _keyFree=helpedItemInstanceIDSet.getFreeValue();
				long[] _keys=helpedItemInstanceIDSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						stream.writeLong(_key);
					}
				}
			}
		}
		else
		{
			nullObjError("helpedItemInstanceIDSet");
		}
		if(helpPlayerList!=null)
		{
			stream.writeLen(helpPlayerList.size());
			if(!helpPlayerList.isEmpty())
			{
				CommunityHelpPlayersData[] v_helpPlayerList=helpPlayerList.getValues();
				// Walks from index 0 up to length(), so list order is kept in the stream and the
				// reader appends the entries back in the same order.
				for(int i=0,len=helpPlayerList.length();i<len;++i)
				{
					CommunityHelpPlayersData v_val=v_helpPlayerList[i];
					if(v_val!=null)
					{
						stream.writeDataFullNotNull(v_val);
					}
					else
					{
						// A null list entry is not written; nullObjError is called with the field
						// name plus V.
						nullObjError("helpPlayerListV");
					}
				}
			}
		}
		else
		{
			nullObjError("helpPlayerList");
		}
		if(receiverInstanceIdSet!=null)
		{
			stream.writeLen(receiverInstanceIdSet.size());
			if(!receiverInstanceIdSet.isEmpty())
			{
				long _key;
				long _keyFree=receiverInstanceIdSet.getFreeValue();
				long[] _keys=receiverInstanceIdSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						stream.writeLong(_key);
					}
				}
			}
		}
		else
		{
			nullObjError("receiverInstanceIdSet");
		}
		if(runningDatas!=null)
		{
			stream.writeLen(runningDatas.size());
			if(!runningDatas.isEmpty())
			{
				// Only the values are written; on reading, each record's id rebuilds its key.
				AchievementData[] v_runningDatas=runningDatas.getValues();
				for(int i=v_runningDatas.Length-1;i>=0;--i)
				{
					AchievementData v_val=v_runningDatas[i];
					if(v_val!=null)
					{
						if(v_val!=null)
						{
							stream.writeDataFullNotNull(v_val);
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
		if(completeTaskIDMap!=null)
		{
			stream.writeLen(completeTaskIDMap.size());
			if(!completeTaskIDMap.isEmpty())
			{
				int _key;
				// Keys and values share slot indexes, so values[i] belongs to keys[i]; only slots
				// whose key is not the free value are written, as key then record.
				int _keyFree=completeTaskIDMap.getFreeValue();
				int[] _keys=completeTaskIDMap.getKeys();
				AchievementCompleteData[] v_completeTaskIDMap=completeTaskIDMap.getValues();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						AchievementCompleteData v_val=v_completeTaskIDMap[i];
						stream.writeInt(_key);
						if(v_val!=null)
						{
							stream.writeDataFullNotNull(v_val);
						}
						else
						{
							nullObjError("completeTaskIDMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("completeTaskIDMap");
		}
		if(activityDataMap!=null)
		{
			stream.writeLen(activityDataMap.size());
			if(!activityDataMap.isEmpty())
			{
				int _key;
				int _keyFree=activityDataMap.getFreeValue();
				int[] _keys=activityDataMap.getKeys();
				CommunityActivityPlayerBaseData[] v_activityDataMap=activityDataMap.getValues();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						CommunityActivityPlayerBaseData v_val=v_activityDataMap[i];
						stream.writeInt(_key);
						if(v_val!=null)
						{
							stream.writeDataFullNotNull(v_val);
						}
						else
						{
							nullObjError("activityDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("activityDataMap");
		}
		// endWriteObj closes the object bracket opened by startWriteObj, after the last field.
		stream.writeBoolean(haveUnclaimedGift);
		stream.endWriteObj(_startPos);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple format has the same field order as the full one but no
		// startReadObj/endReadObj bracket, so the two formats cannot read each other's bytes.
		communityID=stream.readLong();
		exitCommunityTime=stream.readLong();
		lastExitCommunityID=stream.readLong();
		sendTicketTime=stream.readLong();
		sendItemTime=stream.readLong();
		{
			int len=stream.readLen();
			if(helpedItemInstanceIDSet!=null)
			{
				helpedItemInstanceIDSet.clear();
				helpedItemInstanceIDSet.ensureCapacity(len);
			}
			else
			{
				helpedItemInstanceIDSet=new LongSet();
			}
			LongSet v_helpedItemInstanceIDSet=helpedItemInstanceIDSet;
			for(int i=len-1;i>=0;--i)
			{
				long v_key;
				v_key=stream.readLong();
				v_helpedItemInstanceIDSet.add(v_key);
			}
		}
		{
			int len=stream.readLen();
			if(helpPlayerList!=null)
			{
				helpPlayerList.clear();
				helpPlayerList.ensureCapacity(len);
			}
			else
			{
				helpPlayerList=new SList<CommunityHelpPlayersData>();
			}
			SList<CommunityHelpPlayersData> v_helpPlayerList=helpPlayerList;
			for(int i=len-1;i>=0;--i)
			{
				CommunityHelpPlayersData v_key;
				// The simple read casts the result straight to the element type, so an object of
				// another type raises InvalidCastException instead of going through the shadowCopy
				// path used by the full read.
				v_key=(CommunityHelpPlayersData)stream.readDataSimpleNotNull();
				v_helpPlayerList.add(v_key);
			}
		}
		{
			int len=stream.readLen();
			if(receiverInstanceIdSet!=null)
			{
				receiverInstanceIdSet.clear();
				receiverInstanceIdSet.ensureCapacity(len);
			}
			else
			{
				receiverInstanceIdSet=new LongSet();
			}
			LongSet v_receiverInstanceIdSet=receiverInstanceIdSet;
			for(int i=len-1;i>=0;--i)
			{
				long v_key;
				v_key=stream.readLong();
				v_receiverInstanceIdSet.add(v_key);
			}
		}
		{
			int len=stream.readLen();
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(len);
			}
			else
			{
				runningDatas=new IntObjectMap<AchievementData>(len);
			}
			IntObjectMap<AchievementData> v_runningDatas=runningDatas;
			for(int i=len-1;i>=0;--i)
			{
				AchievementData v_key;
				// As in the full read, each record is keyed by its own id.
				v_key=(AchievementData)stream.readDataSimpleNotNull();
				v_runningDatas.put(v_key.id,v_key);
			}
		}
		{
			int len=stream.readLen();
			if(completeTaskIDMap!=null)
			{
				completeTaskIDMap.clear();
				completeTaskIDMap.ensureCapacity(len);
			}
			else
			{
				completeTaskIDMap=new IntObjectMap<AchievementCompleteData>(len);
			}
			IntObjectMap<AchievementCompleteData> v_completeTaskIDMap=completeTaskIDMap;
			for(int i=len-1;i>=0;--i)
			{
				int v_mapKey;
				v_mapKey=stream.readInt();
				AchievementCompleteData v_mapValue;
				v_mapValue=(AchievementCompleteData)stream.readDataSimpleNotNull();
				v_completeTaskIDMap.put(v_mapKey,v_mapValue);
			}
		}
		{
			int len=stream.readLen();
			if(activityDataMap!=null)
			{
				activityDataMap.clear();
				activityDataMap.ensureCapacity(len);
			}
			else
			{
				activityDataMap=new IntObjectMap<CommunityActivityPlayerBaseData>(len);
			}
			IntObjectMap<CommunityActivityPlayerBaseData> v_activityDataMap=activityDataMap;
			for(int i=len-1;i>=0;--i)
			{
				int v_mapKey;
				v_mapKey=stream.readInt();
				CommunityActivityPlayerBaseData v_mapValue;
				v_mapValue=(CommunityActivityPlayerBaseData)stream.readDataSimpleNotNull();
				v_activityDataMap.put(v_mapKey,v_mapValue);
			}
		}
		haveUnclaimedGift=stream.readBoolean();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull except for the missing object bracket and the use of
		// writeDataSimpleNotNull for nested records.
		stream.writeLong(communityID);
		stream.writeLong(exitCommunityTime);
		stream.writeLong(lastExitCommunityID);
		stream.writeLong(sendTicketTime);
		stream.writeLong(sendItemTime);
		if(helpedItemInstanceIDSet!=null)
		{
			stream.writeLen(helpedItemInstanceIDSet.size());
			if(!helpedItemInstanceIDSet.isEmpty())
			{
				long _key;
				long _keyFree=helpedItemInstanceIDSet.getFreeValue();
				long[] _keys=helpedItemInstanceIDSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						stream.writeLong(_key);
					}
				}
			}
		}
		else
		{
			nullObjError("helpedItemInstanceIDSet");
		}
		if(helpPlayerList!=null)
		{
			stream.writeLen(helpPlayerList.size());
			if(!helpPlayerList.isEmpty())
			{
				CommunityHelpPlayersData[] v_helpPlayerList=helpPlayerList.getValues();
				for(int i=0,len=helpPlayerList.length();i<len;++i)
				{
					CommunityHelpPlayersData v_val=v_helpPlayerList[i];
					if(v_val!=null)
					{
						stream.writeDataSimpleNotNull(v_val);
					}
					else
					{
						nullObjError("helpPlayerListV");
					}
				}
			}
		}
		else
		{
			nullObjError("helpPlayerList");
		}
		if(receiverInstanceIdSet!=null)
		{
			stream.writeLen(receiverInstanceIdSet.size());
			if(!receiverInstanceIdSet.isEmpty())
			{
				long _key;
				long _keyFree=receiverInstanceIdSet.getFreeValue();
				long[] _keys=receiverInstanceIdSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						stream.writeLong(_key);
					}
				}
			}
		}
		else
		{
			nullObjError("receiverInstanceIdSet");
		}
		if(runningDatas!=null)
		{
			stream.writeLen(runningDatas.size());
			if(!runningDatas.isEmpty())
			{
				AchievementData[] v_runningDatas=runningDatas.getValues();
				for(int i=v_runningDatas.Length-1;i>=0;--i)
				{
					AchievementData v_val=v_runningDatas[i];
					if(v_val!=null)
					{
						if(v_val!=null)
						{
							stream.writeDataSimpleNotNull(v_val);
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
		if(completeTaskIDMap!=null)
		{
			stream.writeLen(completeTaskIDMap.size());
			if(!completeTaskIDMap.isEmpty())
			{
				int _key;
				int _keyFree=completeTaskIDMap.getFreeValue();
				int[] _keys=completeTaskIDMap.getKeys();
				AchievementCompleteData[] v_completeTaskIDMap=completeTaskIDMap.getValues();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						AchievementCompleteData v_val=v_completeTaskIDMap[i];
						stream.writeInt(_key);
						if(v_val!=null)
						{
							stream.writeDataSimpleNotNull(v_val);
						}
						else
						{
							nullObjError("completeTaskIDMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("completeTaskIDMap");
		}
		if(activityDataMap!=null)
		{
			stream.writeLen(activityDataMap.size());
			if(!activityDataMap.isEmpty())
			{
				int _key;
				int _keyFree=activityDataMap.getFreeValue();
				int[] _keys=activityDataMap.getKeys();
				CommunityActivityPlayerBaseData[] v_activityDataMap=activityDataMap.getValues();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						CommunityActivityPlayerBaseData v_val=v_activityDataMap[i];
						stream.writeInt(_key);
						if(v_val!=null)
						{
							stream.writeDataSimpleNotNull(v_val);
						}
						else
						{
							nullObjError("activityDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("activityDataMap");
		}
		stream.writeBoolean(haveUnclaimedGift);
	}
	
	/** 复制数据(shadow) */
	protected override void toShadowCopy(BaseData data)
	{
		// Any argument that is not a CommunityPartData leaves this object unchanged.
		if(!(data is CommunityPartData))
			return;
		
		CommunityPartData mData=(CommunityPartData)data;
		communityID=mData.communityID;
		exitCommunityTime=mData.exitCommunityTime;
		lastExitCommunityID=mData.lastExitCommunityID;
		sendTicketTime=mData.sendTicketTime;
		sendItemTime=mData.sendItemTime;
		// The collections are assigned by reference, not copied, so afterwards both objects share
		// the same sets, list and maps and a change made through either one shows in both.
		helpedItemInstanceIDSet=mData.helpedItemInstanceIDSet;
		helpPlayerList=mData.helpPlayerList;
		receiverInstanceIdSet=mData.receiverInstanceIdSet;
		runningDatas=mData.runningDatas;
		completeTaskIDMap=mData.completeTaskIDMap;
		activityDataMap=mData.activityDataMap;
		haveUnclaimedGift=mData.haveUnclaimedGift;
	}
	
	/** 复制数据(分端) */
	protected override void toCopy(BaseData data)
	{
		// Deep copy: scalars are assigned, each collection is cleared and refilled, and every
		// nested record is cloned, so the two objects share no mutable state.
		if(!(data is CommunityPartData))
			return;
		
		CommunityPartData mData=(CommunityPartData)data;
		communityID=mData.communityID;
		exitCommunityTime=mData.exitCommunityTime;
		lastExitCommunityID=mData.lastExitCommunityID;
		sendTicketTime=mData.sendTicketTime;
		sendItemTime=mData.sendItemTime;
		// A null source collection makes this field null too and calls nullObjError; a non-null
		// one reuses this object's own collection when it has one.
		if(mData.helpedItemInstanceIDSet!=null)
		{
			if(helpedItemInstanceIDSet!=null)
			{
				helpedItemInstanceIDSet.clear();
				helpedItemInstanceIDSet.ensureCapacity(mData.helpedItemInstanceIDSet.size());
			}
			else
			{
				helpedItemInstanceIDSet=new LongSet();
			}
			LongSet v_helpedItemInstanceIDSet=helpedItemInstanceIDSet;
			if(!mData.helpedItemInstanceIDSet.isEmpty())
			{
				long _key;
				long _keyFree=mData.helpedItemInstanceIDSet.getFreeValue();
				long[] _keys=mData.helpedItemInstanceIDSet.getKeys();
				
				// Long keys are copied as values, skipping free slots in the source's table.
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						long v_k_0_=_key;
						v_helpedItemInstanceIDSet.add(v_k_0_);
					}
				}
			}
		}
		else
		{
			helpedItemInstanceIDSet=null;
			nullObjError("helpedItemInstanceIDSet");
		}
		if(mData.helpPlayerList!=null)
		{
			if(helpPlayerList!=null)
			{
				helpPlayerList.clear();
				helpPlayerList.ensureCapacity(mData.helpPlayerList.size());
			}
			else
			{
				helpPlayerList=new SList<CommunityHelpPlayersData>();
			}
			SList<CommunityHelpPlayersData> v_helpPlayerList=helpPlayerList;
			if(!mData.helpPlayerList.isEmpty())
			{
				CommunityHelpPlayersData[] v_values=mData.helpPlayerList.getValues();
				for(int i=0,len=mData.helpPlayerList.length();i<len;++i)
				{
					CommunityHelpPlayersData v_k_1_=v_values[i];
					CommunityHelpPlayersData v_v_0_;
					if(v_k_1_!=null)
					{
						// clone() gives the copy its own help record; a null source entry stays
						// null after nullObjError is called with the field name plus U.
						v_v_0_=(CommunityHelpPlayersData)v_k_1_.clone();
					}
					else
					{
						v_v_0_=null;
						nullObjError("helpPlayerListU");
					}
					v_helpPlayerList.add(v_v_0_);
				}
			}
		}
		else
		{
			helpPlayerList=null;
			nullObjError("helpPlayerList");
		}
		if(mData.receiverInstanceIdSet!=null)
		{
			if(receiverInstanceIdSet!=null)
			{
				receiverInstanceIdSet.clear();
				receiverInstanceIdSet.ensureCapacity(mData.receiverInstanceIdSet.size());
			}
			else
			{
				receiverInstanceIdSet=new LongSet();
			}
			LongSet v_receiverInstanceIdSet=receiverInstanceIdSet;
			if(!mData.receiverInstanceIdSet.isEmpty())
			{
				long _key;
				long _keyFree=mData.receiverInstanceIdSet.getFreeValue();
				long[] _keys=mData.receiverInstanceIdSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						long v_k_0_=_key;
						v_receiverInstanceIdSet.add(v_k_0_);
					}
				}
			}
		}
		else
		{
			receiverInstanceIdSet=null;
			nullObjError("receiverInstanceIdSet");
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
				runningDatas=new IntObjectMap<AchievementData>(mData.runningDatas.size());
			}
			IntObjectMap<AchievementData> v_runningDatas=runningDatas;
			if(!mData.runningDatas.isEmpty())
			{
				AchievementData[] v_values=mData.runningDatas.getValues();
				// Null slots in the values array are skipped, and each clone is stored under its
				// own id, as in the readers.
				for(int i=v_values.Length-1;i>=0;--i)
				{
					AchievementData v_k_2_=v_values[i];
					if(v_k_2_!=null)
					{
						AchievementData v_v_0_;
						if(v_k_2_!=null)
						{
							v_v_0_=(AchievementData)v_k_2_.clone();
						}
						else
						{
							v_v_0_=null;
							nullObjError("runningDatasU");
						}
						v_runningDatas.put(v_v_0_.id,v_v_0_);
					}
				}
			}
		}
		else
		{
			runningDatas=null;
			nullObjError("runningDatas");
		}
		if(mData.completeTaskIDMap!=null)
		{
			if(completeTaskIDMap!=null)
			{
				completeTaskIDMap.clear();
				completeTaskIDMap.ensureCapacity(mData.completeTaskIDMap.size());
			}
			else
			{
				completeTaskIDMap=new IntObjectMap<AchievementCompleteData>(mData.completeTaskIDMap.size());
			}
			IntObjectMap<AchievementCompleteData> v_completeTaskIDMap=completeTaskIDMap;
			if(!mData.completeTaskIDMap.isEmpty())
			{
				int _key;
				// Keys are copied unchanged and the value in the same slot is cloned, so a
				// key-to-record pair stays together.
				int _keyFree=mData.completeTaskIDMap.getFreeValue();
				int[] _keys=mData.completeTaskIDMap.getKeys();
				AchievementCompleteData[] _values=mData.completeTaskIDMap.getValues();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						AchievementCompleteData _v_0_=_values[i];
						int v_k_3_=_key;
						AchievementCompleteData v_v_0_;
						if(_v_0_!=null)
						{
							v_v_0_=(AchievementCompleteData)_v_0_.clone();
						}
						else
						{
							v_v_0_=null;
							nullObjError("completeTaskIDMapU");
						}
						v_completeTaskIDMap.put(v_k_3_,v_v_0_);
					}
				}
			}
		}
		else
		{
			completeTaskIDMap=null;
			nullObjError("completeTaskIDMap");
		}
		if(mData.activityDataMap!=null)
		{
			if(activityDataMap!=null)
			{
				activityDataMap.clear();
				activityDataMap.ensureCapacity(mData.activityDataMap.size());
			}
			else
			{
				activityDataMap=new IntObjectMap<CommunityActivityPlayerBaseData>(mData.activityDataMap.size());
			}
			IntObjectMap<CommunityActivityPlayerBaseData> v_activityDataMap=activityDataMap;
			if(!mData.activityDataMap.isEmpty())
			{
				int _key;
				int _keyFree=mData.activityDataMap.getFreeValue();
				int[] _keys=mData.activityDataMap.getKeys();
				CommunityActivityPlayerBaseData[] _values=mData.activityDataMap.getValues();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						CommunityActivityPlayerBaseData _v_1_=_values[i];
						int v_k_4_=_key;
						CommunityActivityPlayerBaseData v_v_0_;
						if(_v_1_!=null)
						{
							v_v_0_=(CommunityActivityPlayerBaseData)_v_1_.clone();
						}
						else
						{
							v_v_0_=null;
							nullObjError("activityDataMapU");
						}
						v_activityDataMap.put(v_k_4_,v_v_0_);
					}
				}
			}
		}
		else
		{
			activityDataMap=null;
			nullObjError("activityDataMap");
		}
		// The gift flag is the last field copied, as it is the last field serialized.
		haveUnclaimedGift=mData.haveUnclaimedGift;
	}
	
	/** 是否数据相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes data is a CommunityPartData; any other type raises
		// InvalidCastException.
		CommunityPartData mData=(CommunityPartData)data;
		if(communityID!=mData.communityID)
			return false;
		if(exitCommunityTime!=mData.exitCommunityTime)
			return false;
		if(lastExitCommunityID!=mData.lastExitCommunityID)
			return false;
		if(sendTicketTime!=mData.sendTicketTime)
			return false;
		if(sendItemTime!=mData.sendItemTime)
			return false;
		if(mData.helpedItemInstanceIDSet!=null)
		{
			if(helpedItemInstanceIDSet==null)
				return false;
			// Sets are equal when their sizes match and every key of this set is contained in the
			// other, so {1,2} and {2,1} compare equal.
			if(helpedItemInstanceIDSet.size()!=mData.helpedItemInstanceIDSet.size())
				return false;
			LongSet _thatV_0_=mData.helpedItemInstanceIDSet;
			if(!helpedItemInstanceIDSet.isEmpty())
			{
				long _key;
				long _keyFree=helpedItemInstanceIDSet.getFreeValue();
				long[] _keys=helpedItemInstanceIDSet.getKeys();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						if(!_thatV_0_.contains(_key))
						{
							return false;
						}
					}
				}
			}
		}
		else
		{
			if(helpedItemInstanceIDSet!=null)
				return false;
		}
		// A null collection equals only a null collection, for the list, both sets and all three
		// maps.
		if(mData.helpPlayerList!=null)
		{
			if(helpPlayerList==null)
				return false;
			if(helpPlayerList.size()!=mData.helpPlayerList.size())
				return false;
			SList<CommunityHelpPlayersData> _thisV_0_=helpPlayerList;
			SList<CommunityHelpPlayersData> _thatV_1_=mData.helpPlayerList;
			// The list is compared index by index with dataEquals, so [a,b] and [b,a] are unequal
			// even when both hold the same records.
			for(int i=_thisV_0_.size()-1,_len=0;_len<=i;++_len)
			{
				CommunityHelpPlayersData _v0_=_thisV_0_.get(_len);
				CommunityHelpPlayersData _v1_=_thatV_1_.get(_len);
				if(_v1_!=null)
				{
					if(_v0_==null)
					{
						return false;
					}
					if(!_v0_.dataEquals(_v1_))
					{
						return false;
					}
				}
				else
				{
					if(_v0_!=null)
						return false;
				}
			}
		}
		else
		{
			if(helpPlayerList!=null)
				return false;
		}
		if(mData.receiverInstanceIdSet!=null)
		{
			if(receiverInstanceIdSet==null)
				return false;
			if(receiverInstanceIdSet.size()!=mData.receiverInstanceIdSet.size())
				return false;
			LongSet _thatV_2_=mData.receiverInstanceIdSet;
			if(!receiverInstanceIdSet.isEmpty())
			{
				long _key;
				long _keyFree=receiverInstanceIdSet.getFreeValue();
				long[] _keys=receiverInstanceIdSet.getKeys();
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						if(!_thatV_2_.contains(_key))
						{
							return false;
						}
					}
				}
			}
		}
		else
		{
			if(receiverInstanceIdSet!=null)
				return false;
		}
		if(mData.runningDatas!=null)
		{
			if(runningDatas==null)
				return false;
			if(runningDatas.size()!=mData.runningDatas.size())
				return false;
			IntObjectMap<AchievementData> _thatV_3_=mData.runningDatas;
			if(!runningDatas.isEmpty())
			{
				int _key;
				int _keyFree=runningDatas.getFreeValue();
				int[] _keys=runningDatas.getKeys();
				AchievementData[] _values=runningDatas.getValues();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						AchievementData _v0_=_values[i];
						// Maps are matched by key: after the sizes match, each key of this map is
						// looked up in the other and the two records are compared with dataEquals.
						AchievementData _v1_=_thatV_3_.get(_key);
						if(_v1_!=null)
						{
							if(_v0_==null)
							{
								return false;
							}
							if(!_v0_.dataEquals(_v1_))
							{
								return false;
							}
						}
						else
						{
							// A key that the other map lacks reads back as null there, so a
							// non-null record here makes the maps unequal.
							if(_v0_!=null)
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
		if(mData.completeTaskIDMap!=null)
		{
			if(completeTaskIDMap==null)
				return false;
			if(completeTaskIDMap.size()!=mData.completeTaskIDMap.size())
				return false;
			IntObjectMap<AchievementCompleteData> _thatV_4_=mData.completeTaskIDMap;
			if(!completeTaskIDMap.isEmpty())
			{
				int _key;
				int _keyFree=completeTaskIDMap.getFreeValue();
				int[] _keys=completeTaskIDMap.getKeys();
				AchievementCompleteData[] _values=completeTaskIDMap.getValues();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						AchievementCompleteData _v0_=_values[i];
						AchievementCompleteData _v1_=_thatV_4_.get(_key);
						if(_v1_!=null)
						{
							if(_v0_==null)
							{
								return false;
							}
							if(!_v0_.dataEquals(_v1_))
							{
								return false;
							}
						}
						else
						{
							if(_v0_!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(completeTaskIDMap!=null)
				return false;
		}
		if(mData.activityDataMap!=null)
		{
			if(activityDataMap==null)
				return false;
			if(activityDataMap.size()!=mData.activityDataMap.size())
				return false;
			IntObjectMap<CommunityActivityPlayerBaseData> _thatV_5_=mData.activityDataMap;
			if(!activityDataMap.isEmpty())
			{
				int _key;
				int _keyFree=activityDataMap.getFreeValue();
				int[] _keys=activityDataMap.getKeys();
				CommunityActivityPlayerBaseData[] _values=activityDataMap.getValues();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						CommunityActivityPlayerBaseData _v0_=_values[i];
						CommunityActivityPlayerBaseData _v1_=_thatV_5_.get(_key);
						if(_v1_!=null)
						{
							if(_v0_==null)
							{
								return false;
							}
							if(!_v0_.dataEquals(_v1_))
							{
								return false;
							}
						}
						else
						{
							if(_v0_!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(activityDataMap!=null)
				return false;
		}
		// The gift flag is compared last; any difference found earlier returns false before this
		// point.
		if(haveUnclaimedGift!=mData.haveUnclaimedGift)
			return false;
		return true;
	}
	
	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints as one tab-indented line of name:value, in the same order as the byte
		// formats.
		writer.writeTabs();
		writer.sb.Append("communityID");
		writer.sb.Append(':');
		writer.sb.Append(communityID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("exitCommunityTime");
		writer.sb.Append(':');
		writer.sb.Append(exitCommunityTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastExitCommunityID");
		writer.sb.Append(':');
		writer.sb.Append(lastExitCommunityID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("sendTicketTime");
		writer.sb.Append(':');
		writer.sb.Append(sendTicketTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("sendItemTime");
		writer.sb.Append(':');
		writer.sb.Append(sendItemTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("helpedItemInstanceIDSet");
		writer.sb.Append(':');
		// A collection line adds its type label and its size in parentheses, and its entries
		// follow inside braces, one per line; for example, a set holding two IDs prints
		// helpedItemInstanceIDSet:Set<long>(2) followed by a braced block of two lines.
		writer.sb.Append("Set<long>");
		if(helpedItemInstanceIDSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(helpedItemInstanceIDSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!helpedItemInstanceIDSet.isEmpty())
			{
				long _key;
				long _keyFree=helpedItemInstanceIDSet.getFreeValue();
				long[] _keys=helpedItemInstanceIDSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						writer.writeTabs();
						writer.sb.Append(_key);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			// A null collection prints its label followed by =null and no braces.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("helpPlayerList");
		writer.sb.Append(':');
		writer.sb.Append("List<CommunityHelpPlayersData>");
		if(helpPlayerList!=null)
		{
			SList<CommunityHelpPlayersData> _table_=helpPlayerList;
			int _enabledLen_=_table_.size();
			writer.sb.Append('(');
			writer.sb.Append(_enabledLen_);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// List entries are prefixed with their index, so a null entry shows as
			// 1:CommunityHelpPlayersData=null at index 1.
			for(int i=0;i<_enabledLen_;++i)
			{
				CommunityHelpPlayersData _val_=_table_.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(_val_!=null)
				{
					_val_.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("CommunityHelpPlayersData=null");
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
		writer.sb.Append("receiverInstanceIdSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<long>");
		if(receiverInstanceIdSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receiverInstanceIdSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!receiverInstanceIdSet.isEmpty())
			{
				long _key;
				long _keyFree=receiverInstanceIdSet.getFreeValue();
				long[] _keys=receiverInstanceIdSet.getKeys();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						writer.writeTabs();
						writer.sb.Append(_key);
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
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!runningDatas.isEmpty())
			{
				int _key;
				int _keyFree=runningDatas.getFreeValue();
				int[] _keys=runningDatas.getKeys();
				AchievementData[] _values=runningDatas.getValues();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						// Map entries are prefixed with their key, and nested records print
						// themselves through their own writeDataString.
						AchievementData _v=_values[i];
						writer.writeTabs();
						writer.sb.Append(_key);
						writer.sb.Append(':');
						if(_v!=null)
						{
							_v.writeDataString(writer);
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
		writer.writeTabs();
		writer.sb.Append("completeTaskIDMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementCompleteData>");
		if(completeTaskIDMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeTaskIDMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!completeTaskIDMap.isEmpty())
			{
				int _key;
				int _keyFree=completeTaskIDMap.getFreeValue();
				int[] _keys=completeTaskIDMap.getKeys();
				AchievementCompleteData[] _values=completeTaskIDMap.getValues();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						AchievementCompleteData _v=_values[i];
						writer.writeTabs();
						writer.sb.Append(_key);
						writer.sb.Append(':');
						if(_v!=null)
						{
							_v.writeDataString(writer);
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
		writer.sb.Append("activityDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,CommunityActivityPlayerBaseData>");
		if(activityDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(activityDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!activityDataMap.isEmpty())
			{
				int _key;
				int _keyFree=activityDataMap.getFreeValue();
				int[] _keys=activityDataMap.getKeys();
				CommunityActivityPlayerBaseData[] _values=activityDataMap.getValues();
				
				for(int i=_keys.Length-1;i>=0;--i)
				{
					if((_key=_keys[i])!=_keyFree)
					{
						CommunityActivityPlayerBaseData _v=_values[i];
						writer.writeTabs();
						writer.sb.Append(_key);
						writer.sb.Append(':');
						if(_v!=null)
						{
							_v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("CommunityActivityPlayerBaseData=null");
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
		writer.sb.Append("haveUnclaimedGift");
		writer.sb.Append(':');
		writer.sb.Append(haveUnclaimedGift);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Creates empty collections and leaves the scalars at 0 and false; the writers need every
	/// collection to be non-null, so a new object should go through this or a read before it is
	/// written.
	/// </summary>
	public override void initDefault()
	{
		helpedItemInstanceIDSet=new LongSet();
		helpPlayerList=new SList<CommunityHelpPlayersData>();
		receiverInstanceIdSet=new LongSet();
		runningDatas=new IntObjectMap<AchievementData>();
		completeTaskIDMap=new IntObjectMap<AchievementCompleteData>();
		activityDataMap=new IntObjectMap<CommunityActivityPlayerBaseData>();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		// Resets the scalars to their defaults before the object goes back to the pool.
		communityID=0L;
		exitCommunityTime=0L;
		lastExitCommunityID=0L;
		sendTicketTime=0L;
		sendItemTime=0L;
		// The collections are dropped rather than cleared, so a reused instance needs initDefault,
		// a read or toCopy before it is written; the readers and toCopy create any missing
		// collection.
		helpedItemInstanceIDSet=null;
		helpPlayerList=null;
		receiverInstanceIdSet=null;
		runningDatas=null;
		completeTaskIDMap=null;
		activityDataMap=null;
		haveUnclaimedGift=false;
	}
}
