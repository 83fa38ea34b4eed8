/*
 * BattlePassData holds one player's pass state: a star total, a VIP-pack flag, two sets of
 * already-claimed stage ids, a map from int keys to box records, and a UI progress value. All four
 * byte codecs use the same field order on the wire: totalStarNum, vipPackBuyFlag,
 * gainNormalStageIdSet, gainVipStageIdSet, specialBoxInfoMap, uiBoatProcess. This differs from the
 * declaration order, so a field added or moved must change all four methods the same way. The read
 * methods refill existing collections or create them when null. toRelease nulls them, so an
 * instance must be read, copied into or given initDefault before it is written or compared again.
 */
using ShineEngine;

/// <summary>
/// 通行证图
/// </summary>
public class BattlePassData:BaseData
{
	/// <summary>
	/// 序号
	/// </summary>
	public const int dataID=6317;
	/// <summary>
	/// 总星星数量
	/// </summary>
	public long totalStarNum;
	/// <summary>
	/// 是否购买vip礼包
	/// </summary>
	public bool vipPackBuyFlag;
	/// <summary>
	/// 已经领取了的NormalStage
	/// </summary>
	public IntSet gainNormalStageIdSet;
	/// <summary>
	/// 宝箱信息
	/// </summary>
	public IntObjectMap<BattlePassSpecialBoxData> specialBoxInfoMap;
	/// <summary>
	/// 当前UI上可视的进度
	/// </summary>
	public int uiBoatProcess;
	/// <summary>
	/// 已经领取了的VipStage
	/// </summary>
	public IntSet gainVipStageIdSet;
	
	/// <summary>
	/// Puts the class's type constant into the inherited _dataID, so every new instance carries
	/// this type number.
	/// </summary>
	public BattlePassData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "BattlePassData";
	}
	
	/// <summary>
	/// Full form: reads the fields in wire order inside a start/end object frame, and reads each
	/// map value as a full data object whose concrete type is checked.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj must reach endReadObj at the end of the method. Every field
		// read between the two calls is inside that frame.
		int _off1=stream.startReadObj();
		
		totalStarNum=stream.readLong();
		
		vipPackBuyFlag=stream.readBoolean();
		
		// Each collection on the wire is a length followed by that many entries.
		int _len1=stream.readLen();
		
		// An existing set is cleared and resized rather than replaced. Any other code holding a
		// reference to it sees the new contents, not the old ones.
		if(gainNormalStageIdSet!=null)
		{
			gainNormalStageIdSet.clear();
			gainNormalStageIdSet.ensureCapacity(_len1);
		}
		else
		{
			gainNormalStageIdSet=new IntSet();
		}
		IntSet gainNormalStageIdSet__=gainNormalStageIdSet;
		
		// The loop counts down only to run _len1 times. The order of the keys does not matter to a
		// set, so with a length of 3 it runs for _i1 = 2, 1, 0.
		for(int _i1=_len1-1;_i1>=0;--_i1)
		{
			//int
			int _key1;
			_key1=stream.readInt();
			
			gainNormalStageIdSet__.add(_key1);
		}
		
		int _len2=stream.readLen();
		
		if(gainVipStageIdSet!=null)
		{
			gainVipStageIdSet.clear();
			gainVipStageIdSet.ensureCapacity(_len2);
		}
		else
		{
			gainVipStageIdSet=new IntSet();
		}
		IntSet gainVipStageIdSet__=gainVipStageIdSet;
		
		for(int _i2=_len2-1;_i2>=0;--_i2)
		{
			//int
			int _key2;
			_key2=stream.readInt();
			
			gainVipStageIdSet__.add(_key2);
		}
		
		// The map gets the same reuse-or-create treatment. A new map is sized to the incoming
		// count, and a new IntSet is created with no capacity hint.
		int _len3=stream.readLen();
		
		if(specialBoxInfoMap!=null)
		{
			specialBoxInfoMap.clear();
			specialBoxInfoMap.ensureCapacity(_len3);
		}
		else
		{
			specialBoxInfoMap=new IntObjectMap<BattlePassSpecialBoxData>(_len3);
		}
		IntObjectMap<BattlePassSpecialBoxData> specialBoxInfoMap__=specialBoxInfoMap;
		
		for(int _i3=_len3-1;_i3>=0;--_i3)
		{
			//int
			int _key3;
			_key3=stream.readInt();
			
			//BattlePassSpecialBoxData
			BattlePassSpecialBoxData _value3;
			// The object read back may be a BattlePassSpecialBoxData or some other BaseData. The
			// branches below turn it into a value of the expected type.
			BaseData _tempData3=stream.readDataFullNotNull();
			
			if(_tempData3!=null)
			{
				if(_tempData3 is BattlePassSpecialBoxData)
				{
					_value3=(BattlePassSpecialBoxData)_tempData3;
				}
				else
				{
					_value3=new BattlePassSpecialBoxData();
					// A read type that is a base type of BattlePassSpecialBoxData is accepted, and
					// its fields are shadow-copied into a new instance. Any other type is passed
					// to throwTypeReadError first.
					if(!_tempData3.GetType().IsAssignableFrom(typeof(BattlePassSpecialBoxData)))
					{
						stream.throwTypeReadError(typeof(BattlePassSpecialBoxData),_tempData3.GetType());
					}
					_value3.shadowCopy(_tempData3);
				}
			}
			else
			{
				// A null result is stored in the map as a null value.
				_value3=null;
			}
			
			specialBoxInfoMap__.put(_key3,_value3);
		}
		
		// uiBoatProcess comes last on the wire even though it is declared before
		// gainVipStageIdSet.
		uiBoatProcess=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Writes the fields in the same order that toReadBytesFull reads them, inside a start/end
	/// object frame.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeLong(totalStarNum);
		
		stream.writeBoolean(vipPackBuyFlag);
		
		// A null collection writes no length and no entries for that field. It is reported through
		// nullObjError instead.
		if(gainNormalStageIdSet!=null)
		{
			// The count written is size(). The loop below emits one key for each slot that does
			// not hold the free value, and the reader trusts this count.
			stream.writeLen(gainNormalStageIdSet.size());
			
			if(!gainNormalStageIdSet.isEmpty())
			{
				// Keys are read straight from the set's backing array. A slot equal to
				// getFreeValue() counts as empty and is skipped.
				int gainNormalStageIdSetFreeValue=gainNormalStageIdSet.getFreeValue();
				int[] gainNormalStageIdSetKeys=gainNormalStageIdSet.getKeys();
				int gainNormalStageIdSetKey;
				
				for(int _index1=gainNormalStageIdSetKeys.Length-1;_index1>=0;--_index1)
				{
					if((gainNormalStageIdSetKey=gainNormalStageIdSetKeys[_index1])!=gainNormalStageIdSetFreeValue)
					{
						//int
						int key1=gainNormalStageIdSetKey;
						
						stream.writeInt(key1);
					}
				}
			}
		}
		else
		{
			nullObjError("gainNormalStageIdSet");
		}
		
		if(gainVipStageIdSet!=null)
		{
			stream.writeLen(gainVipStageIdSet.size());
			
			if(!gainVipStageIdSet.isEmpty())
			{
				int gainVipStageIdSetFreeValue=gainVipStageIdSet.getFreeValue();
				int[] gainVipStageIdSetKeys=gainVipStageIdSet.getKeys();
				int gainVipStageIdSetKey;
				
				for(int _index2=gainVipStageIdSetKeys.Length-1;_index2>=0;--_index2)
				{
					if((gainVipStageIdSetKey=gainVipStageIdSetKeys[_index2])!=gainVipStageIdSetFreeValue)
					{
						//int
						int key2=gainVipStageIdSetKey;
						
						stream.writeInt(key2);
					}
				}
			}
		}
		else
		{
			nullObjError("gainVipStageIdSet");
		}
		
		if(specialBoxInfoMap!=null)
		{
			stream.writeLen(specialBoxInfoMap.size());
			
			if(!specialBoxInfoMap.isEmpty())
			{
				int specialBoxInfoMapFreeValue=specialBoxInfoMap.getFreeValue();
				int[] specialBoxInfoMapKeys=specialBoxInfoMap.getKeys();
				// Keys and values sit in parallel arrays, so the value for a key is taken from the
				// same index.
				BattlePassSpecialBoxData[] specialBoxInfoMapValues=specialBoxInfoMap.getValues();
				int specialBoxInfoMapKey;
				BattlePassSpecialBoxData specialBoxInfoMapValue;
				
				for(int _index3=specialBoxInfoMapKeys.Length-1;_index3>=0;--_index3)
				{
					if((specialBoxInfoMapKey=specialBoxInfoMapKeys[_index3])!=specialBoxInfoMapFreeValue)
					{
						specialBoxInfoMapValue=specialBoxInfoMapValues[_index3];
						
						//int
						int key3=specialBoxInfoMapKey;
						
						stream.writeInt(key3);
						
						// A null map value writes its key but no data. It is reported through
						// nullObjError.
						if(specialBoxInfoMapValue!=null)
						{
							stream.writeDataFullNotNull(specialBoxInfoMapValue);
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
		
		// Written last to match the read order.
		stream.writeInt(uiBoatProcess);
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Simple form: the same field order as the full form, but with no object frame. Map values are
	/// read in the simple encoding without the type check done by the full reader.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		totalStarNum=stream.readLong();
		
		vipPackBuyFlag=stream.readBoolean();
		
		int _len1=stream.readLen();
		
		if(gainNormalStageIdSet!=null)
		{
			gainNormalStageIdSet.clear();
			gainNormalStageIdSet.ensureCapacity(_len1);
		}
		else
		{
			gainNormalStageIdSet=new IntSet();
		}
		IntSet gainNormalStageIdSet__=gainNormalStageIdSet;
		
		for(int _i1=_len1-1;_i1>=0;--_i1)
		{
			//int
			int _key1;
			_key1=stream.readInt();
			
			gainNormalStageIdSet__.add(_key1);
		}
		
		int _len2=stream.readLen();
		
		if(gainVipStageIdSet!=null)
		{
			gainVipStageIdSet.clear();
			gainVipStageIdSet.ensureCapacity(_len2);
		}
		else
		{
			gainVipStageIdSet=new IntSet();
		}
		IntSet gainVipStageIdSet__=gainVipStageIdSet;
		
		for(int _i2=_len2-1;_i2>=0;--_i2)
		{
			//int
			int _key2;
			_key2=stream.readInt();
			
			gainVipStageIdSet__.add(_key2);
		}
		
		int _len3=stream.readLen();
		
		if(specialBoxInfoMap!=null)
		{
			specialBoxInfoMap.clear();
			specialBoxInfoMap.ensureCapacity(_len3);
		}
		else
		{
			specialBoxInfoMap=new IntObjectMap<BattlePassSpecialBoxData>(_len3);
		}
		IntObjectMap<BattlePassSpecialBoxData> specialBoxInfoMap__=specialBoxInfoMap;
		
		for(int _i3=_len3-1;_i3>=0;--_i3)
		{
			//int
			int _key3;
			_key3=stream.readInt();
			
			//BattlePassSpecialBoxData
			BattlePassSpecialBoxData _value3;
			// This is a direct cast. Null passes through it, and a non-null object of another type
			// throws InvalidCastException.
			_value3=(BattlePassSpecialBoxData)stream.readDataSimpleNotNull();
			
			specialBoxInfoMap__.put(_key3,_value3);
		}
		
		uiBoatProcess=stream.readInt();
	}
	
	/// <summary>
	/// Mirrors toReadBytesSimple field for field. It handles null collections and null map values
	/// the same way as the full writer.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(totalStarNum);
		
		stream.writeBoolean(vipPackBuyFlag);
		
		if(gainNormalStageIdSet!=null)
		{
			stream.writeLen(gainNormalStageIdSet.size());
			
			if(!gainNormalStageIdSet.isEmpty())
			{
				int gainNormalStageIdSetFreeValue=gainNormalStageIdSet.getFreeValue();
				int[] gainNormalStageIdSetKeys=gainNormalStageIdSet.getKeys();
				int gainNormalStageIdSetKey;
				
				for(int _index1=gainNormalStageIdSetKeys.Length-1;_index1>=0;--_index1)
				{
					if((gainNormalStageIdSetKey=gainNormalStageIdSetKeys[_index1])!=gainNormalStageIdSetFreeValue)
					{
						//int
						int key1=gainNormalStageIdSetKey;
						
						stream.writeInt(key1);
					}
				}
			}
		}
		else
		{
			nullObjError("gainNormalStageIdSet");
		}
		
		if(gainVipStageIdSet!=null)
		{
			stream.writeLen(gainVipStageIdSet.size());
			
			if(!gainVipStageIdSet.isEmpty())
			{
				int gainVipStageIdSetFreeValue=gainVipStageIdSet.getFreeValue();
				int[] gainVipStageIdSetKeys=gainVipStageIdSet.getKeys();
				int gainVipStageIdSetKey;
				
				for(int _index2=gainVipStageIdSetKeys.Length-1;_index2>=0;--_index2)
				{
					if((gainVipStageIdSetKey=gainVipStageIdSetKeys[_index2])!=gainVipStageIdSetFreeValue)
					{
						//int
						int key2=gainVipStageIdSetKey;
						
						stream.writeInt(key2);
					}
				}
			}
		}
		else
		{
			nullObjError("gainVipStageIdSet");
		}
		
		if(specialBoxInfoMap!=null)
		{
			stream.writeLen(specialBoxInfoMap.size());
			
			if(!specialBoxInfoMap.isEmpty())
			{
				int specialBoxInfoMapFreeValue=specialBoxInfoMap.getFreeValue();
				int[] specialBoxInfoMapKeys=specialBoxInfoMap.getKeys();
				BattlePassSpecialBoxData[] specialBoxInfoMapValues=specialBoxInfoMap.getValues();
				int specialBoxInfoMapKey;
				BattlePassSpecialBoxData specialBoxInfoMapValue;
				
				for(int _index3=specialBoxInfoMapKeys.Length-1;_index3>=0;--_index3)
				{
					if((specialBoxInfoMapKey=specialBoxInfoMapKeys[_index3])!=specialBoxInfoMapFreeValue)
					{
						specialBoxInfoMapValue=specialBoxInfoMapValues[_index3];
						
						//int
						int key3=specialBoxInfoMapKey;
						
						stream.writeInt(key3);
						
						if(specialBoxInfoMapValue!=null)
						{
							//BattlePassSpecialBoxData
							stream.writeDataSimpleNotNull(specialBoxInfoMapValue);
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
	/// Shallow copy: scalars are copied, and both objects then share the same set and map
	/// instances. A later change through either object shows in both. A source of another type
	/// leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BattlePassData))
			return;
		
		BattlePassData mData=(BattlePassData)data;
		
		totalStarNum=mData.totalStarNum;
		
		vipPackBuyFlag=mData.vipPackBuyFlag;
		
		gainNormalStageIdSet=mData.gainNormalStageIdSet;
		
		gainVipStageIdSet=mData.gainVipStageIdSet;
		
		specialBoxInfoMap=mData.specialBoxInfoMap;
		
		uiBoatProcess=mData.uiBoatProcess;
	}
	
	/// <summary>
	/// Deep copy: scalars are copied, and this object's own sets and map are refilled from the
	/// source. Each box value is cloned, so afterwards nothing is shared with the source.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassData))
			return;
		
		BattlePassData mData=(BattlePassData)data;
		
		totalStarNum=mData.totalStarNum;
		
		vipPackBuyFlag=mData.vipPackBuyFlag;
		
		// A non-null source collection is copied key by key into this object's own collection,
		// which is created if it is missing.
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
			IntSet gainNormalStageIdSet__=gainNormalStageIdSet;
			
			if(!mData.gainNormalStageIdSet.isEmpty())
			{
				int mDataGainNormalStageIdSetFreeValue=mData.gainNormalStageIdSet.getFreeValue();
				int[] mDataGainNormalStageIdSetKeys=mData.gainNormalStageIdSet.getKeys();
				
				int mDataGainNormalStageIdSetKey;
				
				for(int _index1=mDataGainNormalStageIdSetKeys.Length-1;_index1>=0;--_index1)
				{
					if((mDataGainNormalStageIdSetKey=mDataGainNormalStageIdSetKeys[_index1])!=mDataGainNormalStageIdSetFreeValue)
					{
						//val value
						int value1=mDataGainNormalStageIdSetKey;
						
						gainNormalStageIdSet__.add(value1);
					}
				}
			}
		}
		else
		{
			// A null source collection makes this field null too, and nullObjError is called.
			gainNormalStageIdSet=null;
			nullObjError("gainNormalStageIdSet");
		}
		
		if(mData.gainVipStageIdSet!=null)
		{
			if(gainVipStageIdSet!=null)
			{
				gainVipStageIdSet.clear();
				gainVipStageIdSet.ensureCapacity(mData.gainVipStageIdSet.size());
			}
			else
			{
				gainVipStageIdSet=new IntSet();
			}
			IntSet gainVipStageIdSet__=gainVipStageIdSet;
			
			if(!mData.gainVipStageIdSet.isEmpty())
			{
				int mDataGainVipStageIdSetFreeValue=mData.gainVipStageIdSet.getFreeValue();
				int[] mDataGainVipStageIdSetKeys=mData.gainVipStageIdSet.getKeys();
				
				int mDataGainVipStageIdSetKey;
				
				for(int _index2=mDataGainVipStageIdSetKeys.Length-1;_index2>=0;--_index2)
				{
					if((mDataGainVipStageIdSetKey=mDataGainVipStageIdSetKeys[_index2])!=mDataGainVipStageIdSetFreeValue)
					{
						//val value
						int value2=mDataGainVipStageIdSetKey;
						
						gainVipStageIdSet__.add(value2);
					}
				}
			}
		}
		else
		{
			gainVipStageIdSet=null;
			nullObjError("gainVipStageIdSet");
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
				specialBoxInfoMap=new IntObjectMap<BattlePassSpecialBoxData>(mData.specialBoxInfoMap.size());
			}
			IntObjectMap<BattlePassSpecialBoxData> specialBoxInfoMap__=specialBoxInfoMap;
			
			if(!mData.specialBoxInfoMap.isEmpty())
			{
				int mDataSpecialBoxInfoMapFreeValue=mData.specialBoxInfoMap.getFreeValue();
				int[] mDataSpecialBoxInfoMapKeys=mData.specialBoxInfoMap.getKeys();
				BattlePassSpecialBoxData[] mDataSpecialBoxInfoMapValues=mData.specialBoxInfoMap.getValues();
				
				int mDataSpecialBoxInfoMapKey;
				BattlePassSpecialBoxData mDataSpecialBoxInfoMapValue;
				
				for(int _index3=mDataSpecialBoxInfoMapKeys.Length-1;_index3>=0;--_index3)
				{
					if((mDataSpecialBoxInfoMapKey=mDataSpecialBoxInfoMapKeys[_index3])!=mDataSpecialBoxInfoMapFreeValue)
					{
						mDataSpecialBoxInfoMapValue=mDataSpecialBoxInfoMapValues[_index3];
						
						//key key
						int key3=mDataSpecialBoxInfoMapKey;
						//val value
						BattlePassSpecialBoxData value3;
						if(mDataSpecialBoxInfoMapValue!=null)
						{
							// Cloning each box keeps later edits to the source's boxes from
							// reaching this copy.
							value3=(BattlePassSpecialBoxData)mDataSpecialBoxInfoMapValue.clone();
						}
						else
						{
							// A null source value stays null in the copy and is reported under the
							// name "specialBoxInfoMapU".
							value3=null;
							nullObjError("specialBoxInfoMapU");
						}
						
						specialBoxInfoMap__.put(key3,value3);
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
	/// Compares scalars directly, sets by size and membership, and the map key by key with
	/// dataEquals on the values. The first difference returns false.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked. An argument that is not a BattlePassData throws
		// InvalidCastException.
		BattlePassData mData=(BattlePassData)data;
		
		if(totalStarNum!=mData.totalStarNum)
			return false;
		
		if(vipPackBuyFlag!=mData.vipPackBuyFlag)
			return false;
		
		if(mData.gainNormalStageIdSet!=null)
		{
			if(gainNormalStageIdSet==null)
				return false;
			
			// With equal sizes, checking that each of this set's keys is in the other set is
			// enough. For example, {3,5} and {5,3} are equal, while {3,5} and {3,6} fail on 5.
			if(gainNormalStageIdSet.size()!=mData.gainNormalStageIdSet.size())
				return false;
			
			IntSet mDataGainNormalStageIdSet=mData.gainNormalStageIdSet;
			
			if(!gainNormalStageIdSet.isEmpty())
			{
				int gainNormalStageIdSetFreeValue=gainNormalStageIdSet.getFreeValue();
				int[] gainNormalStageIdSetKeys=gainNormalStageIdSet.getKeys();
				int gainNormalStageIdSetKey;
				
				for(int _index1=gainNormalStageIdSetKeys.Length-1;_index1>=0;--_index1)
				{
					if((gainNormalStageIdSetKey=gainNormalStageIdSetKeys[_index1])!=gainNormalStageIdSetFreeValue)
					{
						//int
						int thisGainNormalStageIdSetKey=gainNormalStageIdSetKey;
						
						if(!mDataGainNormalStageIdSet.contains(thisGainNormalStageIdSetKey))
						{
							return false;
						}
					}
				}
			}
		}
		else if(gainNormalStageIdSet!=null)
			return false;
		
		if(mData.gainVipStageIdSet!=null)
		{
			if(gainVipStageIdSet==null)
				return false;
			
			if(gainVipStageIdSet.size()!=mData.gainVipStageIdSet.size())
				return false;
			
			IntSet mDataGainVipStageIdSet=mData.gainVipStageIdSet;
			
			if(!gainVipStageIdSet.isEmpty())
			{
				int gainVipStageIdSetFreeValue=gainVipStageIdSet.getFreeValue();
				int[] gainVipStageIdSetKeys=gainVipStageIdSet.getKeys();
				int gainVipStageIdSetKey;
				
				for(int _index2=gainVipStageIdSetKeys.Length-1;_index2>=0;--_index2)
				{
					if((gainVipStageIdSetKey=gainVipStageIdSetKeys[_index2])!=gainVipStageIdSetFreeValue)
					{
						//int
						int thisGainVipStageIdSetKey=gainVipStageIdSetKey;
						
						if(!mDataGainVipStageIdSet.contains(thisGainVipStageIdSetKey))
						{
							return false;
						}
					}
				}
			}
		}
		else if(gainVipStageIdSet!=null)
			return false;
		
		if(mData.specialBoxInfoMap!=null)
		{
			if(specialBoxInfoMap==null)
				return false;
			
			if(specialBoxInfoMap.size()!=mData.specialBoxInfoMap.size())
				return false;
			
			IntObjectMap<BattlePassSpecialBoxData> mDataSpecialBoxInfoMap=mData.specialBoxInfoMap;
			
			if(!specialBoxInfoMap.isEmpty())
			{
				int specialBoxInfoMapFreeValue=specialBoxInfoMap.getFreeValue();
				int[] specialBoxInfoMapKeys=specialBoxInfoMap.getKeys();
				BattlePassSpecialBoxData[] specialBoxInfoMapValues=specialBoxInfoMap.getValues();
				int specialBoxInfoMapKey;
				BattlePassSpecialBoxData specialBoxInfoMapValue;
				
				for(int _index3=specialBoxInfoMapKeys.Length-1;_index3>=0;--_index3)
				{
					if((specialBoxInfoMapKey=specialBoxInfoMapKeys[_index3])!=specialBoxInfoMapFreeValue)
					{
						specialBoxInfoMapValue=specialBoxInfoMapValues[_index3];
						
						//int
						int thisSpecialBoxInfoMapKey=specialBoxInfoMapKey;
						//BattlePassSpecialBoxData
						BattlePassSpecialBoxData dataEqualsTempBattlePassSpecialBoxData1=mDataSpecialBoxInfoMap.get(thisSpecialBoxInfoMapKey);
						if(dataEqualsTempBattlePassSpecialBoxData1!=null)
						{
							if(specialBoxInfoMapValue==null)
								return false;
							if(!specialBoxInfoMapValue.dataEquals(dataEqualsTempBattlePassSpecialBoxData1))
								return false;
						}
						else if(specialBoxInfoMapValue!=null)
							return false;
					}
				}
			}
		}
		else if(specialBoxInfoMap!=null)
			return false;
		
		if(uiBoatProcess!=mData.uiBoatProcess)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Builds the debug text: each field goes on its own tabbed line as name:value. Collections
	/// show a type tag and a count, then one entry per line inside braces.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("totalStarNum");
		writer.sb.Append(':');
		writer.sb.Append(totalStarNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("vipPackBuyFlag");
		writer.sb.Append(':');
		writer.sb.Append(vipPackBuyFlag);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gainNormalStageIdSet");
		writer.sb.Append(':');
		// For example, a set holding 4 and 9 prints "gainNormalStageIdSet:Set<int>(2)" and then a
		// braced block with 4 and 9 on separate lines.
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
				int gainNormalStageIdSetFreeValue=gainNormalStageIdSet.getFreeValue();
				int[] gainNormalStageIdSetKeys=gainNormalStageIdSet.getKeys();
				int gainNormalStageIdSetKey;
				
				for(int _index1=gainNormalStageIdSetKeys.Length-1;_index1>=0;--_index1)
				{
					if((gainNormalStageIdSetKey=gainNormalStageIdSetKeys[_index1])!=gainNormalStageIdSetFreeValue)
					{
						//int
						int key1=gainNormalStageIdSetKey;
						
						writer.writeTabs();
						writer.sb.Append(key1);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			// A null collection prints "=null" straight after the type tag, with no count and no
			// braces.
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gainVipStageIdSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(gainVipStageIdSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainVipStageIdSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainVipStageIdSet.isEmpty())
			{
				int gainVipStageIdSetFreeValue=gainVipStageIdSet.getFreeValue();
				int[] gainVipStageIdSetKeys=gainVipStageIdSet.getKeys();
				int gainVipStageIdSetKey;
				
				for(int _index2=gainVipStageIdSetKeys.Length-1;_index2>=0;--_index2)
				{
					if((gainVipStageIdSetKey=gainVipStageIdSetKeys[_index2])!=gainVipStageIdSetFreeValue)
					{
						//int
						int key2=gainVipStageIdSetKey;
						
						writer.writeTabs();
						writer.sb.Append(key2);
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
		writer.sb.Append("Map<int,BattlePassSpecialBoxData>");
		
		if(specialBoxInfoMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(specialBoxInfoMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!specialBoxInfoMap.isEmpty())
			{
				int specialBoxInfoMapFreeValue=specialBoxInfoMap.getFreeValue();
				int[] specialBoxInfoMapKeys=specialBoxInfoMap.getKeys();
				BattlePassSpecialBoxData[] specialBoxInfoMapValues=specialBoxInfoMap.getValues();
				int specialBoxInfoMapKey;
				BattlePassSpecialBoxData specialBoxInfoMapValue;
				
				for(int _index3=specialBoxInfoMapKeys.Length-1;_index3>=0;--_index3)
				{
					if((specialBoxInfoMapKey=specialBoxInfoMapKeys[_index3])!=specialBoxInfoMapFreeValue)
					{
						writer.writeTabs();
						specialBoxInfoMapValue=specialBoxInfoMapValues[_index3];
						
						//int
						int key3=specialBoxInfoMapKey;
						
						writer.sb.Append(key3);
						writer.sb.Append(':');
						if(specialBoxInfoMapValue!=null)
						{
							// A box value writes its own fields here, after "key:", through
							// writeDataString.
							specialBoxInfoMapValue.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BattlePassSpecialBoxData=null");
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
	/// Creates empty sets and an empty map so the instance can be written and compared at once. The
	/// scalar fields keep their zero defaults.
	/// </summary>
	public override void initDefault()
	{
		gainNormalStageIdSet=new IntSet();
		gainVipStageIdSet=new IntSet();
		specialBoxInfoMap=new IntObjectMap<BattlePassSpecialBoxData>();
	}
	
	/// <summary>
	/// Resets the scalars to zero and nulls all three collections. Writing before a new read, copy
	/// or initDefault reaches the nullObjError branches, while the read methods recreate the
	/// collections themselves.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		totalStarNum=0L;
		vipPackBuyFlag=false;
		
		gainNormalStageIdSet=null;
		gainVipStageIdSet=null;
		specialBoxInfoMap=null;
		uiBoatProcess=0;
	}
}
