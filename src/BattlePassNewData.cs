/*
 * Holds one player's battle pass state and implements the BaseData hooks that serialize, copy,
 * compare, print and reset it. The state is the star total, the vip level, the claimed normal
 * stage ids, the claimed vip stage ids per level, the claimed special boxes and a condensed
 * progress value. Both byte formats use the same field order: stars, vip level, normal id set, vip
 * map of id sets, box map, then progress. A reader must consume the fields in exactly that order.
 * The full format frames the fields with startWriteObj/endWriteObj and stores boxes in full form,
 * while the simple format writes the bare fields. initDefault creates the three collections and
 * toRelease drops them.
 */
using ShineEngine;

/// <summary>
/// 战令玩家数据
/// </summary>
public class BattlePassNewData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6418;

	/// <summary>
	/// vipLevel的值(同BattlePassRewardType.Silver、Gold)
	/// </summary>
	public const int VipLevel1=1;
	public const int VipLevel2=2;

	/// <summary>
	/// 领取阶段奖励的flag(普通、vip1、vip2)
	/// </summary>
	public const int GainNormalReward=0;
	/// <summary>
	/// These flags have the same numeric values as VipLevel1 and VipLevel2, so a vip claim flag
	/// equals the vip level it belongs to.
	/// </summary>
	public const int GainVip1Reward=1;
	public const int GainVip2Reward=2;

	/// <summary>
	/// 第一个特殊宝箱的key(specialBoxInfoMap的key从它起连续)
	/// </summary>
	public const int SpecialReward_Index1=1;

	/// <summary>
	/// 获取的总星星数
	/// </summary>
	public long totalStarNum;

	/// <summary>
	/// vip等级
	/// </summary>
	public int vipLevel;

	/// <summary>
	/// 解锁过的普通阶段奖励
	/// </summary>
	public IntSet gainNormalStageIdSet;

	/// <key:vipLevel</key>
	/// <value:唯一键(7固定 + vipLevel2位 + stageIndex)</value>
	public IntObjectMap<IntSet> gainVipStageIdMap;

	/// <summary>
	/// 已领取过的特殊宝箱奖励(key:星际国--换行key--boxIndex)
	/// </summary>
	public IntObjectMap<BattlePassNewSpecialBoxData> specialBoxInfoMap;

	/// <summary>
	/// 战令浓缩版进度
	/// </summary>
	public int uiBoatProcess;

	/// <summary>
	/// Sets the inherited _dataID to 6418, so each instance reports this class's type id.
	/// </summary>
	public BattlePassNewData():base()
	{
		_dataID=BattlePassNewData.dataID;
	}

	public override string getDataClassName()
	{
		return "BattlePassNewData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The returned offset goes to endReadObj after the last field. Every read between the two
		// calls must match toWriteBytesFull in order and type.
		int _off1=stream.startReadObj();

		totalStarNum=stream.readLong();
		
		vipLevel=stream.readInt();
		
		{
			// An existing set is reused: clear drops the old ids and ensureCapacity sizes it for
			// len entries, so a repeated read replaces the contents rather than merging them. A
			// null set, such as after toRelease, is created fresh.
			int len=stream.readLen();
			if(gainNormalStageIdSet!=null)
			{
				gainNormalStageIdSet.clear();
				gainNormalStageIdSet.ensureCapacity(len);
			}
			else
			{
				gainNormalStageIdSet=new IntSet();
			}
			
			IntSet v=gainNormalStageIdSet;
			
			// The loop counts down only so that it runs len times; ids are added in the order they
			// come from the stream, whatever the value of i.
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				
				k=stream.readInt();
				v.add(k);
			}
		}
		
		{
			int len=stream.readLen();
			if(gainVipStageIdMap!=null)
			{
				gainVipStageIdMap.clear();
				gainVipStageIdMap.ensureCapacity(len);
			}
			else
			{
				// A new map is pre-sized to len, while the normal id set above uses the default
				// constructor.
				gainVipStageIdMap=new IntObjectMap<IntSet>(len);
			}
			
			IntObjectMap<IntSet> v=gainVipStageIdMap;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				IntSet t;
				
				k=stream.readInt();
				
				// Each vip level's id set is always a new IntSet, even when the outer map itself
				// was reused.
				int len1=stream.readLen();
				t=new IntSet();
				IntSet v1=t;
				for(int i1=len1 - 1;i1 >= 0;--i1)
				{
					int k1;
					
					k1=stream.readInt();
					v1.add(k1);
				}
				
				// Each entry is stored under the key read just before its set. A repeated key in
				// the stream replaces the earlier entry.
				v.put(k,t);
			}
		}
		
		{
			int len=stream.readLen();
			if(specialBoxInfoMap!=null)
			{
				specialBoxInfoMap.clear();
				specialBoxInfoMap.ensureCapacity(len);
			}
			else
			{
				specialBoxInfoMap=new IntObjectMap<BattlePassNewSpecialBoxData>(len);
			}
			
			IntObjectMap<BattlePassNewSpecialBoxData> v=specialBoxInfoMap;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				BattlePassNewSpecialBoxData t;
				
				k=stream.readInt();
				
				// The result is a BaseData. The checks below turn it into the expected box type or
				// store null.
				BaseData td=stream.readDataFullNotNull();
				if(td!=null)
				{
					// An instance of the box class, or of a class derived from it, is stored as
					// read.
					if(td is BattlePassNewSpecialBoxData)
					{
						t=(BattlePassNewSpecialBoxData)td;
					}
					else
					{
						t=new BattlePassNewSpecialBoxData();
						// When the read object's type is a base type of the box class, a new box
						// is created and shadow-copied from it. Any other type is reported through
						// throwTypeReadError.
						if(!td.GetType().IsAssignableFrom(typeof(BattlePassNewSpecialBoxData)))
						{
							stream.throwTypeReadError(typeof(BattlePassNewSpecialBoxData),td.GetType());
						}
						
						t.shadowCopy(td);
					}
				}
				else
				{
					t=null;
				}
				
				v.put(k,t);
			}
		}
		
		uiBoatProcess=stream.readInt();

		// Closes the object frame, using the offset that startReadObj returned.
		stream.endReadObj(_off1);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The offset from startWriteObj goes to endWriteObj at the end. This frames the fields for
		// the startReadObj/endReadObj pair in toReadBytesFull.
		int _off1=stream.startWriteObj();

		stream.writeLong(totalStarNum);
		
		stream.writeInt(vipLevel);
		
		if(gainNormalStageIdSet!=null)
		{
			
			// The reader loops exactly this many times, so the number of ids emitted below must
			// equal size().
			stream.writeLen(gainNormalStageIdSet.size());
			if(!gainNormalStageIdSet.isEmpty())
			{
				// The backing key array is walked from its last slot down. Entries equal to
				// getFreeValue() are treated as unused slots, and they are neither written nor
				// counted.
				int _freeVal=gainNormalStageIdSet.getFreeValue();
				int[] _keys=gainNormalStageIdSet.getKeys();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
			
		}
		else
		{
			// When the set is null, nothing is written for this field and the problem is reported
			// through nullObjError.
			nullObjError("gainNormalStageIdSet");
		}
		
		if(gainVipStageIdMap!=null)
		{
			
			stream.writeLen(gainVipStageIdMap.size());
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal=gainVipStageIdMap.getFreeValue();
				int[] _keys=gainVipStageIdMap.getKeys();
				IntSet[] _values=gainVipStageIdMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						IntSet v=_values[i];
						
						// Each entry is written as its key, then the set length, then the set's
						// ids. Example: {1 → {10, 11}} writes outer length 1, key 1, inner length
						// 2, then 10 and 11 in slot order.
						stream.writeInt(k);
						
						if(v!=null)
						{
							
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int _freeVal1=v.getFreeValue();
								int[] _keys1=v.getKeys();
								
								for(int i1=_keys1.Length - 1;i1 >= 0;--i1)
								{
									int k1=_keys1[i1];
									
									if(k1!=_freeVal1)
									{
										stream.writeInt(k1);
									}
								}
							}
							
						}
						else
						{
							nullObjError("gainVipStageIdMapV");
						}
					}
				}
			}
			
		}
		else
		{
			nullObjError("gainVipStageIdMap");
		}
		
		if(specialBoxInfoMap!=null)
		{
			
			// The layout is length, then key and box pairs. The box count must again equal size()
			// for the reader's loop to stay aligned.
			stream.writeLen(specialBoxInfoMap.size());
			if(!specialBoxInfoMap.isEmpty())
			{
				int _freeVal=specialBoxInfoMap.getFreeValue();
				int[] _keys=specialBoxInfoMap.getKeys();
				BattlePassNewSpecialBoxData[] _values=specialBoxInfoMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						BattlePassNewSpecialBoxData v=_values[i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							// Full form is used here so that toReadBytesFull can read the box back
							// with readDataFullNotNull.
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("specialBoxInfoMapV");
						}
					}
				}
			}
			
		}
		else
		{
			nullObjError("specialBoxInfoMap");
		}
		
		// Progress is the last field, written just before the object frame is closed.
		stream.writeInt(uiBoatProcess);

		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Uses the same field order as toWriteBytesSimple, but without the startReadObj/endReadObj
		// frame.
		totalStarNum=stream.readLong();
		
		vipLevel=stream.readInt();
		
		{
			int len=stream.readLen();
			if(gainNormalStageIdSet!=null)
			{
				gainNormalStageIdSet.clear();
				gainNormalStageIdSet.ensureCapacity(len);
			}
			else
			{
				gainNormalStageIdSet=new IntSet();
			}
			
			IntSet v=gainNormalStageIdSet;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				
				k=stream.readInt();
				v.add(k);
			}
		}
		
		{
			int len=stream.readLen();
			if(gainVipStageIdMap!=null)
			{
				gainVipStageIdMap.clear();
				gainVipStageIdMap.ensureCapacity(len);
			}
			else
			{
				gainVipStageIdMap=new IntObjectMap<IntSet>(len);
			}
			
			IntObjectMap<IntSet> v=gainVipStageIdMap;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				IntSet t;
				
				k=stream.readInt();
				
				int len1=stream.readLen();
				t=new IntSet();
				IntSet v1=t;
				for(int i1=len1 - 1;i1 >= 0;--i1)
				{
					int k1;
					
					k1=stream.readInt();
					v1.add(k1);
				}
				
				v.put(k,t);
			}
		}
		
		{
			// The box map is reused or created the same way as in the full read.
			int len=stream.readLen();
			if(specialBoxInfoMap!=null)
			{
				specialBoxInfoMap.clear();
				specialBoxInfoMap.ensureCapacity(len);
			}
			else
			{
				specialBoxInfoMap=new IntObjectMap<BattlePassNewSpecialBoxData>(len);
			}
			
			IntObjectMap<BattlePassNewSpecialBoxData> v=specialBoxInfoMap;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				BattlePassNewSpecialBoxData t;
				
				k=stream.readInt();
				// The simple form has no type fallback: a non-null object of another type makes
				// the cast throw InvalidCastException.
				t=(BattlePassNewSpecialBoxData)stream.readDataSimpleNotNull();
				v.put(k,t);
			}
		}
		
		uiBoatProcess=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull except for the missing object frame and the use of
		// writeDataSimpleNotNull for boxes. toReadBytesSimple depends on this exact order.
		stream.writeLong(totalStarNum);
		
		stream.writeInt(vipLevel);
		
		if(gainNormalStageIdSet!=null)
		{
			
			stream.writeLen(gainNormalStageIdSet.size());
			if(!gainNormalStageIdSet.isEmpty())
			{
				int _freeVal=gainNormalStageIdSet.getFreeValue();
				int[] _keys=gainNormalStageIdSet.getKeys();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
			
		}
		else
		{
			nullObjError("gainNormalStageIdSet");
		}
		
		if(gainVipStageIdMap!=null)
		{
			
			stream.writeLen(gainVipStageIdMap.size());
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal=gainVipStageIdMap.getFreeValue();
				int[] _keys=gainVipStageIdMap.getKeys();
				IntSet[] _values=gainVipStageIdMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						IntSet v=_values[i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int _freeVal1=v.getFreeValue();
								int[] _keys1=v.getKeys();
								
								for(int i1=_keys1.Length - 1;i1 >= 0;--i1)
								{
									int k1=_keys1[i1];
									
									if(k1!=_freeVal1)
									{
										stream.writeInt(k1);
									}
								}
							}
							
						}
						else
						{
							nullObjError("gainVipStageIdMapV");
						}
					}
				}
			}
			
		}
		else
		{
			nullObjError("gainVipStageIdMap");
		}
		
		if(specialBoxInfoMap!=null)
		{
			
			stream.writeLen(specialBoxInfoMap.size());
			if(!specialBoxInfoMap.isEmpty())
			{
				int _freeVal=specialBoxInfoMap.getFreeValue();
				int[] _keys=specialBoxInfoMap.getKeys();
				BattlePassNewSpecialBoxData[] _values=specialBoxInfoMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						BattlePassNewSpecialBoxData v=_values[i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("specialBoxInfoMapV");
						}
					}
				}
			}
			
		}
		else
		{
			nullObjError("specialBoxInfoMap");
		}
		
		stream.writeInt(uiBoatProcess);
	}

	/// <summary>
	/// 复制数据(前提保证是同类型目标才进行复制)(shadowCopy,dataEquals,copy通一个模式)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of another type is ignored silently, and this object keeps its current values.
		if(!(data is BattlePassNewData))
			return;

		BattlePassNewData mData=(BattlePassNewData)data;
		
		totalStarNum=mData.totalStarNum;
		vipLevel=mData.vipLevel;
		// The three collections are assigned by reference, so after a shadow copy both objects
		// share the same set and maps, and a change through one shows in the other. toCopy builds
		// independent collections.
		gainNormalStageIdSet=mData.gainNormalStageIdSet;
		gainVipStageIdMap=mData.gainVipStageIdMap;
		specialBoxInfoMap=mData.specialBoxInfoMap;
		uiBoatProcess=mData.uiBoatProcess;
	}

	/// <summary>
	/// 复制数据(前提保证是同类型目标才进行复制)(shadowCopy,dataEquals,copy通一个模式)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassNewData))
			return;

		BattlePassNewData mData=(BattlePassNewData)data;
		
		totalStarNum=mData.totalStarNum;
		
		vipLevel=mData.vipLevel;
		
		// Deep copy: an existing target collection is cleared and refilled, a missing one is
		// created, and source slots equal to the free value are skipped.
		if(mData.gainNormalStageIdSet!=null)
		{
			if(gainNormalStageIdSet!=null)
			{
				gainNormalStageIdSet.clear();
				gainNormalStageIdSet.ensureCapacity(mData.gainNormalStageIdSet.size());
			}
			else
			{
				gainNormalStageIdSet=new IntSet();
			}
			
			IntSet v=gainNormalStageIdSet;
			if(!mData.gainNormalStageIdSet.isEmpty())
			{
				int _freeVal=mData.gainNormalStageIdSet.getFreeValue();
				int[] _keys=mData.gainNormalStageIdSet.getKeys();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						int k1=k;
						
						v.add(k1);
					}
				}
			}
		}
		else
		{
			// A null source collection also makes the target null, and it is reported through
			// nullObjError.
			gainNormalStageIdSet=null;
			nullObjError("gainNormalStageIdSet");
		}
		
		if(mData.gainVipStageIdMap!=null)
		{
			if(gainVipStageIdMap!=null)
			{
				gainVipStageIdMap.clear();
				gainVipStageIdMap.ensureCapacity(mData.gainVipStageIdMap.size());
			}
			else
			{
				gainVipStageIdMap=new IntObjectMap<IntSet>(mData.gainVipStageIdMap.size());
			}
			
			IntObjectMap<IntSet> v=gainVipStageIdMap;
			if(!mData.gainVipStageIdMap.isEmpty())
			{
				int _freeVal=mData.gainVipStageIdMap.getFreeValue();
				int[] _keys=mData.gainVipStageIdMap.getKeys();
				IntSet[] _values=mData.gainVipStageIdMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						IntSet v1=_values[i];
						
						int k1=k;
						IntSet v2;
						
						if(v1!=null)
						{
							// Each vip level gets a new IntSet filled with the source ids, so
							// later edits to the source sets do not reach this copy.
							v2=new IntSet();
							IntSet v3=v2;
							if(!v1.isEmpty())
							{
								int _freeVal1=v1.getFreeValue();
								int[] _keys1=v1.getKeys();
								
								for(int i1=_keys1.Length - 1;i1 >= 0;--i1)
								{
									int k2=_keys1[i1];
									
									if(k2!=_freeVal1)
									{
										int k3=k2;
										
										v3.add(k3);
									}
								}
							}
						}
						else
						{
							// A null inner set is copied as a null entry and reported through
							// nullObjError.
							v2=null;
							nullObjError("gainVipStageIdMapU");
						}
						
						v.put(k1,v2);
					}
				}
			}
		}
		else
		{
			gainVipStageIdMap=null;
			nullObjError("gainVipStageIdMap");
		}
		
		if(mData.specialBoxInfoMap!=null)
		{
			if(specialBoxInfoMap!=null)
			{
				specialBoxInfoMap.clear();
				specialBoxInfoMap.ensureCapacity(mData.specialBoxInfoMap.size());
			}
			else
			{
				specialBoxInfoMap=new IntObjectMap<BattlePassNewSpecialBoxData>(mData.specialBoxInfoMap.size());
			}
			
			IntObjectMap<BattlePassNewSpecialBoxData> v=specialBoxInfoMap;
			if(!mData.specialBoxInfoMap.isEmpty())
			{
				int _freeVal=mData.specialBoxInfoMap.getFreeValue();
				int[] _keys=mData.specialBoxInfoMap.getKeys();
				BattlePassNewSpecialBoxData[] _values=mData.specialBoxInfoMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						BattlePassNewSpecialBoxData v1=_values[i];
						
						int k1=k;
						BattlePassNewSpecialBoxData v2;
						
						if(v1!=null)
						{
							// Boxes are copied with clone, so this map holds box objects separate
							// from the source's.
							v2=(BattlePassNewSpecialBoxData)v1.clone();
						}
						else
						{
							v2=null;
							nullObjError("specialBoxInfoMapU");
						}
						
						v.put(k1,v2);
					}
				}
			}
		}
		else
		{
			specialBoxInfoMap=null;
			nullObjError("specialBoxInfoMap");
		}
		
		uiBoatProcess=mData.uiBoatProcess;
	}

	/// <summary>
	/// 是否数据相等(shadowCopy,dataEquals,copy通一个模式)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check: the caller must pass a BattlePassNewData, or the cast throws
		// InvalidCastException.
		BattlePassNewData mData=(BattlePassNewData)data;

		if(totalStarNum!=mData.totalStarNum)
			return false;
		
		if(vipLevel!=mData.vipLevel)
			return false;
		
		if(mData.gainNormalStageIdSet!=null)
		{
			if(gainNormalStageIdSet==null)
				return false;
			
			// Equal sizes plus every id of this set being found in the other set proves the two
			// sets are equal. For example, {3,5} against {3,6} fails when 5 is not found.
			if(gainNormalStageIdSet.size()!=mData.gainNormalStageIdSet.size())
				return false;
			
			IntSet v=mData.gainNormalStageIdSet;
			if(!gainNormalStageIdSet.isEmpty())
			{
				int _freeVal=gainNormalStageIdSet.getFreeValue();
				int[] _keys=gainNormalStageIdSet.getKeys();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal && !v.contains(k))
					{
						return false;
					}
				}
			}
		}
		else if(gainNormalStageIdSet!=null)
			return false;
		
		// Maps are compared by size first. Then each of this map's keys is looked up in the other
		// map, and the two id sets are compared the same way as the normal set.
		if(mData.gainVipStageIdMap!=null)
		{
			if(gainVipStageIdMap==null)
				return false;
			
			if(gainVipStageIdMap.size()!=mData.gainVipStageIdMap.size())
				return false;
			
			IntObjectMap<IntSet> v=mData.gainVipStageIdMap;
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal=gainVipStageIdMap.getFreeValue();
				int[] _keys=gainVipStageIdMap.getKeys();
				IntSet[] _values=gainVipStageIdMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						IntSet v1=_values[i];
						
						IntSet v2=v.get(k);
						if(v2!=null)
						{
							if(v1==null)
								return false;
							
							if(v1.size()!=v2.size())
								return false;
							
							IntSet v3=v2;
							if(!v1.isEmpty())
							{
								int _freeVal1=v1.getFreeValue();
								int[] _keys1=v1.getKeys();
								
								for(int i1=_keys1.Length - 1;i1 >= 0;--i1)
								{
									int k1=_keys1[i1];
									
									if(k1!=_freeVal1 && !v3.contains(k1))
									{
										return false;
									}
								}
							}
						}
						else if(v1!=null)
							return false;
					}
				}
			}
		}
		else if(gainVipStageIdMap!=null)
			return false;
		
		// Boxes are compared with their own dataEquals, not by reference.
		if(mData.specialBoxInfoMap!=null)
		{
			if(specialBoxInfoMap==null)
				return false;
			
			if(specialBoxInfoMap.size()!=mData.specialBoxInfoMap.size())
				return false;
			
			IntObjectMap<BattlePassNewSpecialBoxData> v=mData.specialBoxInfoMap;
			if(!specialBoxInfoMap.isEmpty())
			{
				int _freeVal=specialBoxInfoMap.getFreeValue();
				int[] _keys=specialBoxInfoMap.getKeys();
				BattlePassNewSpecialBoxData[] _values=specialBoxInfoMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						BattlePassNewSpecialBoxData v1=_values[i];
						
						BattlePassNewSpecialBoxData v2=v.get(k);
						if(v2!=null)
						{
							if(v1==null)
								return false;
							
							if(!v1.dataEquals(v2))
								return false;
						}
						else if(v1!=null)
							return false;
					}
				}
			}
		}
		else if(specialBoxInfoMap!=null)
			return false;
		
		// Progress is checked last, after all collection comparisons have passed.
		if(uiBoatProcess!=mData.uiBoatProcess)
			return false;
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field is written as a tabbed name:value line. A collection adds its type name, its
		// size in parentheses and a braced block of entries, or =null when the field is null.
		writer.writeTabs();
		writer.sb.Append("totalStarNum");
		writer.sb.Append(':');
		writer.sb.Append(totalStarNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("vipLevel");
		writer.sb.Append(':');
		writer.sb.Append(vipLevel);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gainNormalStageIdSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(gainNormalStageIdSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainNormalStageIdSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainNormalStageIdSet.isEmpty())
			{
				int _freeVal=gainNormalStageIdSet.getFreeValue();
				int[] _keys=gainNormalStageIdSet.getKeys();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(k);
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
		writer.sb.Append("gainVipStageIdMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntSet>");
		
		if(gainVipStageIdMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainVipStageIdMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal=gainVipStageIdMap.getFreeValue();
				int[] _keys=gainVipStageIdMap.getKeys();
				IntSet[] _values=gainVipStageIdMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						IntSet v=_values[i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append("Set<int>");
						
						if(v!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(v.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							if(!v.isEmpty())
							{
								int _freeVal1=v.getFreeValue();
								int[] _keys1=v.getKeys();
								
								for(int i1=_keys1.Length - 1;i1 >= 0;--i1)
								{
									int k1=_keys1[i1];
									
									if(k1!=_freeVal1)
									{
										writer.writeTabs();
										writer.sb.Append(k1);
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
		writer.writeTabs();
		writer.sb.Append("specialBoxInfoMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BattlePassNewSpecialBoxData>");
		
		if(specialBoxInfoMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(specialBoxInfoMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!specialBoxInfoMap.isEmpty())
			{
				int _freeVal=specialBoxInfoMap.getFreeValue();
				int[] _keys=specialBoxInfoMap.getKeys();
				BattlePassNewSpecialBoxData[] _values=specialBoxInfoMap.getValues();
				
				for(int i=_keys.Length - 1;i >= 0;--i)
				{
					int k=_keys[i];
					
					if(k!=_freeVal)
					{
						BattlePassNewSpecialBoxData v=_values[i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						
						if(v!=null)
						{
							// Each box prints its own nested text at the writer's current
							// indentation.
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BattlePassNewSpecialBoxData=null");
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
		writer.sb.Append("uiBoatProcess");
		writer.sb.Append(':');
		writer.sb.Append(uiBoatProcess);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Creates empty collections, so a new instance can be written without reaching
		// nullObjError.
		gainNormalStageIdSet=new IntSet();
		gainVipStageIdMap=new IntObjectMap<IntSet>();
		specialBoxInfoMap=new IntObjectMap<BattlePassNewSpecialBoxData>();
	}

	/// <summary>
	/// Zeroes the scalar fields and sets the collections to null. Before the object is written
	/// again it needs initDefault or a read, since reads recreate null collections.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		totalStarNum=0L;
		
		vipLevel=0;
		
		gainNormalStageIdSet=null;
		gainVipStageIdMap=null;
		specialBoxInfoMap=null;
		
		uiBoatProcess=0;
	}
}
