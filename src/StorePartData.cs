/*
 * Keeps a player's store and charge bookkeeping as a BaseData record, and fills in the engine's
 * per-field hooks for it: binary read and write in a full and a simple form, shallow and deep
 * copy, equality, a text dump, default allocation and release for pooling. Each hook walks the
 * same twenty-one fields in the same fixed order, so the readers and writers must stay in
 * lockstep, and a field added, moved or removed in one must change in all. The full form frames
 * the record with start and end markers, and only the full reader checks the type of each nested
 * record. Collections go out as a length followed by their entries, and hash-backed sets and maps
 * skip their free slots.
 */
using System;
using ShineEngine;

/// <summary>
/// Flat record with no logic of its own: other code sets and reads its public fields, and the
/// overrides below serialize, copy, compare, print and reset them. Nested ChargeInfoData and
/// ChargeRefundData values are themselves BaseData, so every operation here passes down to them
/// through their own write, read, clone, dataEquals and writeDataString calls.
/// </summary>
public class StorePartData:BaseData
{
	/// <summary>
	/// 累计充值金额(需要间隔重置)
	/// </summary>
	public float accCharge;
	/// <summary>
	/// 上一次商业化的时间
	/// </summary>
	public long latestChargeTime;
	/// <summary>
	/// 是否有出现充值活动
	/// </summary>
	public bool chargeActivity;
	/// <summary>
	/// 各个充值id的次数
	/// </summary>
	public IntSet chargeTimes;
	/// <summary>
	/// 总的充值次数
	/// </summary>
	public int totalChargeTimes;
	/// <summary>
	/// 领取了哪些成长奖励
	/// </summary>
	public IntSet growthReward;
	/// <summary>
	/// 是否购买过Growth包
	/// </summary>
	public bool isBuyGrowth;
	/// <summary>
	/// 弹窗充值类型
	/// </summary>
	public int chargeType;
	/// <summary>
	/// 累计充值金额Ad界面
	/// </summary>
	public float adLayerAccCharge;
	/// <summary>
	/// 充值记录
	/// </summary>
	public SMap<string,ChargeInfoData> chargeInfos;
	/// <summary>
	/// 玩家充值日期
	/// </summary>
	public LongObjectMap<float> chargeDateMap;
	/// <summary>
	/// 退款记录
	/// </summary>
	public SMap<string,ChargeRefundData> refundInfo;
	/// <summary>
	/// 扣除的金币
	/// </summary>
	public long deductCoin;
	/// <summary>
	/// 广告界面每天相应充值需求最大充值金额
	/// </summary>
	public float adLayerMaxCharge;
	/// <summary>
	/// 是否购买了Double Recharge Event（自动重置）
	/// </summary>
	public bool doubleRechargeActivityBuy;
	/// <summary>
	/// 广告界面每天相应充值需求金额（自动重置）
	/// </summary>
	public float totalMaxCharge;
	/// <summary>
	/// 需要出现充值活动相应需求金额次数(跨天重置对应跨天需求金额)
	/// </summary>
	public LongObjectMap<IntIntMap> chargeMoneyTimesDateMap;
	/// <summary>
	/// 上一次充值金额
	/// </summary>
	public float latestChargeNum;
	/// <summary>
	/// 首次充值时间
	/// </summary>
	public long firstChargeTime;
	/// <summary>
	/// 充值列表
	/// </summary>
	public IntList chargeList;
	/// <summary>
	/// 最大充值间隔
	/// </summary>
	public long maxChargeInterval;
	
	/// <summary>
	/// Public constant with the same number the constructor stores in _dataID, so code can name the
	/// record type without first creating an instance.
	/// </summary>
	public const int dataID=13130;
	
	public StorePartData()
	{
		// The instance id is set to the same value as dataID; if the two ever differ, code that
		// matches on one or the other will disagree about this type.
		_dataID=13130;
	}
	
	public override string getDataClassName()
	{
		// The returned name is a literal, so renaming the class does not change it.
		return "StorePartData";
	}
	
	/// <summary>
	/// Reads the full form, which starts with startReadObj and ends with endReadObj around the
	/// fields. The order of reads must match toWriteBytesFull exactly: for example accCharge float,
	/// latestChargeTime long, chargeActivity bool, then the chargeTimes length and its ints, and so
	/// on. Reading one field out of order shifts every later field.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos;
		int _endPos;
		int _len;
		
		// The position that startReadObj returns is held until the end and given to endReadObj,
		// which closes this record's frame.
		_startPos=stream.startReadObj();
		this.accCharge=(float)stream.readFloat();
		this.latestChargeTime=(long)stream.readLong();
		this.chargeActivity=(bool)stream.readBoolean();
		// Each collection is preceded by a length read with readLen, and the loop below reads
		// exactly that many entries; a length of zero leaves the collection empty but not null.
		_len=(int)stream.readLen();
		
		// An existing set is reused by clearing it and growing it to the incoming count instead of
		// being replaced, so other code that holds a reference to this set sees the new contents.
		// When the field is null, a new set is made.
		if(this.chargeTimes!=null) {this.chargeTimes.clear();this.chargeTimes.ensureCapacity(_len);}
		else this.chargeTimes=new IntSet();
		
		IntSet chargeTimesT=this.chargeTimes;
		
		// Counting down from _len-1 to 0 just runs the body _len times; values come off the stream
		// in order whatever the index, so a length of 3 reads three ints.
		for(int chargeTimesI=_len-1;chargeTimesI >= 0;--chargeTimesI)
		{
			int chargeTimesV;
			chargeTimesV=(int)stream.readInt();
			// Because this is a set, a value that appears twice in the stream is kept once, and
			// the set can then be smaller than the length that was read.
			chargeTimesT.add(chargeTimesV);
		}
		this.totalChargeTimes=(int)stream.readInt();
		this.isBuyGrowth=(bool)stream.readBoolean();
		// growthReward follows isBuyGrowth on the wire, the opposite of their declaration order,
		// and toWriteBytesFull uses the same order; the stream order is the one to keep.
		_len=(int)stream.readLen();
		
		if(this.growthReward!=null) {this.growthReward.clear();this.growthReward.ensureCapacity(_len);}
		else this.growthReward=new IntSet();
		
		IntSet growthRewardT=this.growthReward;
		
		for(int growthRewardI=_len-1;growthRewardI >= 0;--growthRewardI)
		{
			int growthRewardV;
			growthRewardV=(int)stream.readInt();
			growthRewardT.add(growthRewardV);
		}
		this.chargeType=(int)stream.readInt();
		this.adLayerAccCharge=(float)stream.readFloat();
		_len=(int)stream.readLen();
		
		// Same reuse rule as the sets: an existing chargeInfos map is cleared and grown to the
		// count, and a missing one is made with that count as its initial capacity.
		if(this.chargeInfos!=null) {this.chargeInfos.clear();this.chargeInfos.ensureCapacity(_len);}
		else this.chargeInfos=new SMap<string,ChargeInfoData>(_len);
		
		SMap<string,ChargeInfoData> chargeInfosT=this.chargeInfos;
		
		for(int chargeInfosI=_len-1;chargeInfosI >= 0;--chargeInfosI)
		{
			string chargeInfosK;
			ChargeInfoData chargeInfosV;
			
			// Each map entry is a UTF string key followed by a whole nested record.
			chargeInfosK=stream.readUTF();
			
			// The nested record comes back typed as BaseData, so the branches below turn it into a
			// ChargeInfoData before it is stored.
			BaseData _obj_chargeInfosV=stream.readDataFullNotNull();
			
			if(_obj_chargeInfosV!=null)
			{
				// When the record read is already a ChargeInfoData or a subclass of it, it is
				// stored as it stands with no copy.
				if(_obj_chargeInfosV is ChargeInfoData)
				{
					chargeInfosV=(ChargeInfoData)_obj_chargeInfosV;
				}
				else
				{
					// Otherwise a fresh ChargeInfoData is made and the record's fields are copied
					// into it by shadowCopy. Before that, the read type must be ChargeInfoData or
					// one of its base types, and any other type is reported through
					// stream.throwTypeReadError.
					chargeInfosV=new ChargeInfoData();
					
					if(!_obj_chargeInfosV.GetType().IsAssignableFrom(typeof(ChargeInfoData)))
					{
						stream.throwTypeReadError(typeof(ChargeInfoData),_obj_chargeInfosV.GetType());
					}
					
					chargeInfosV.shadowCopy(_obj_chargeInfosV);
				}
			}
			else
			{
				// A null result is kept as a null value under the key, so the key itself is still
				// recorded.
				chargeInfosV=null;
			}
			
			// put with a key that was already read overwrites the earlier value, so the map can
			// end up with fewer entries than the length.
			chargeInfosT.put(chargeInfosK,chargeInfosV);
		}
		_len=(int)stream.readLen();
		
		// Date map: each entry is a long key followed by a float amount, with no nested records.
		if(this.chargeDateMap!=null) {this.chargeDateMap.clear();this.chargeDateMap.ensureCapacity(_len);}
		else this.chargeDateMap=new LongObjectMap<float>(_len);
		
		LongObjectMap<float> chargeDateMapT=this.chargeDateMap;
		
		for(int chargeDateMapI=_len-1;chargeDateMapI >= 0;--chargeDateMapI)
		{
			long chargeDateMapK;
			float chargeDateMapV;
			
			chargeDateMapK=stream.readLong();
			chargeDateMapV=(float)stream.readFloat();
			chargeDateMapT.put(chargeDateMapK,chargeDateMapV);
		}
		// Refund records are read the same way as chargeInfos, with a string key, a nested record
		// and the same type check and fallback copy.
		_len=(int)stream.readLen();
		
		if(this.refundInfo!=null) {this.refundInfo.clear();this.refundInfo.ensureCapacity(_len);}
		else this.refundInfo=new SMap<string,ChargeRefundData>(_len);
		
		SMap<string,ChargeRefundData> refundInfoT=this.refundInfo;
		
		for(int refundInfoI=_len-1;refundInfoI >= 0;--refundInfoI)
		{
			string refundInfoK;
			ChargeRefundData refundInfoV;
			
			refundInfoK=stream.readUTF();
			
			// Same flow as for chargeInfos: the record is read as BaseData, then stored directly,
			// copied into a fresh ChargeRefundData, or stored as null.
			BaseData _obj_refundInfoV=stream.readDataFullNotNull();
			
			if(_obj_refundInfoV!=null)
			{
				if(_obj_refundInfoV is ChargeRefundData)
				{
					refundInfoV=(ChargeRefundData)_obj_refundInfoV;
				}
				else
				{
					refundInfoV=new ChargeRefundData();
					
					// A type that is neither ChargeRefundData nor one of its base types is
					// reported through stream.throwTypeReadError before the copy.
					if(!_obj_refundInfoV.GetType().IsAssignableFrom(typeof(ChargeRefundData)))
					{
						stream.throwTypeReadError(typeof(ChargeRefundData),_obj_refundInfoV.GetType());
					}
					
					refundInfoV.shadowCopy(_obj_refundInfoV);
				}
			}
			else
			{
				refundInfoV=null;
			}
			
			refundInfoT.put(refundInfoK,refundInfoV);
		}
		// Four scalars sit between refundInfo and the nested date map; their order here is part of
		// the wire format.
		this.deductCoin=(long)stream.readLong();
		this.adLayerMaxCharge=(float)stream.readFloat();
		this.doubleRechargeActivityBuy=(bool)stream.readBoolean();
		this.totalMaxCharge=(float)stream.readFloat();
		// Two-level map: for each long key there is an inner length and then that many int pairs.
		_len=(int)stream.readLen();
		
		if(this.chargeMoneyTimesDateMap!=null) {this.chargeMoneyTimesDateMap.clear();this.chargeMoneyTimesDateMap.ensureCapacity(_len);}
		else this.chargeMoneyTimesDateMap=new LongObjectMap<IntIntMap>(_len);
		
		LongObjectMap<IntIntMap> chargeMoneyTimesDateMapT=this.chargeMoneyTimesDateMap;
		
		for(int chargeMoneyTimesDateMapI=_len-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
		{
			long chargeMoneyTimesDateMapK;
			IntIntMap chargeMoneyTimesDateMapV;
			
			chargeMoneyTimesDateMapK=stream.readLong();
			// The inner map's own length prefix is read right after its outer key.
			int chargeMoneyTimesDateMapVLen=(int)stream.readLen();
			
			// Unlike the outer collections, every inner IntIntMap is newly made and never reused,
			// so inner maps that other code held before this read are not touched.
			chargeMoneyTimesDateMapV=new IntIntMap(chargeMoneyTimesDateMapVLen);
			
			IntIntMap chargeMoneyTimesDateMapVT=chargeMoneyTimesDateMapV;
			
			for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVLen-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
			{
				int chargeMoneyTimesDateMapVK;
				int chargeMoneyTimesDateMapVV;
				
				// Inner entries are an int key then an int value; a repeated inner key keeps the
				// last value read.
				chargeMoneyTimesDateMapVK=stream.readInt();
				chargeMoneyTimesDateMapVV=(int)stream.readInt();
				chargeMoneyTimesDateMapVT.put(chargeMoneyTimesDateMapVK,chargeMoneyTimesDateMapVV);
			}
			chargeMoneyTimesDateMapT.put(chargeMoneyTimesDateMapK,chargeMoneyTimesDateMapV);
		}
		this.latestChargeNum=(float)stream.readFloat();
		this.firstChargeTime=(long)stream.readLong();
		// chargeList keeps order and duplicates: values are added in stream order, so a stream of
		// 7, 7, 3 gives the list [7, 7, 3].
		_len=(int)stream.readLen();
		
		if(this.chargeList!=null) {this.chargeList.clear();this.chargeList.ensureCapacity(_len);}
		else this.chargeList=new IntList();
		
		IntList chargeListT=this.chargeList;
		
		for(int chargeListI=_len-1;chargeListI >= 0;--chargeListI)
		{
			int chargeListV;
			chargeListV=(int)stream.readInt();
			chargeListT.add(chargeListV);
		}
		// maxChargeInterval is the last field in both forms; any new field has to go after it in
		// every reader and writer alike.
		this.maxChargeInterval=(long)stream.readLong();
		
		// Closes the frame opened by startReadObj using the same start position.
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// Writes the full form, in exactly the order that toWriteBytesFull's reader counterpart,
	/// toReadBytesFull, reads it back. Nested records go through writeDataFullNotNull, and the
	/// whole record is wrapped by startWriteObj and endWriteObj.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos;
		
		// The start position is kept for endWriteObj at the end of the method.
		_startPos=stream.startWriteObj();
		stream.writeFloat(this.accCharge);
		stream.writeLong(this.latestChargeTime);
		stream.writeBoolean(this.chargeActivity);
		// When the set is null, no length or entries are written for it and nullObjError is called
		// with the field name instead.
		if(this.chargeTimes!=null)
		{
			// The count comes first so the reader knows how many ints follow and can size the set
			// ahead of time.
			stream.writeLen(this.chargeTimes.size());
			
			if(!this.chargeTimes.isEmpty())
			{
				// getKeys gives the set's slot array, where unused slots hold the free value, so
				// that value is read once and compared with each slot. For example, slots [F, 9,
				// F, 5] with free value F write 5 and then 9, going from the last slot down.
				int chargeTimesFreeVal=this.chargeTimes.getFreeValue();
				// The local named chargeInfosKeys here holds the keys of chargeTimes, not of
				// chargeInfos.
				int[] chargeInfosKeys=this.chargeTimes.getKeys();
				
				for(int chargeTimesI=chargeInfosKeys.Length-1;chargeTimesI >= 0;--chargeTimesI)
				{
					int chargeTimesK=chargeInfosKeys[chargeTimesI];
					
					if(chargeTimesK!=chargeTimesFreeVal)
					{
						int chargeTimesV=chargeTimesK;
						// Only non-free slots are written, so the number of ints written matches
						// the size() already sent only because size() counts just the occupied
						// slots.
						stream.writeInt(chargeTimesV);
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeTimes");
		}
		stream.writeInt(this.totalChargeTimes);
		stream.writeBoolean(this.isBuyGrowth);
		// growthReward is written exactly like chargeTimes, with the count first, then the
		// occupied slots from last to first, and nullObjError when the set is null.
		if(this.growthReward!=null)
		{
			stream.writeLen(this.growthReward.size());
			
			if(!this.growthReward.isEmpty())
			{
				// The same free-value check as for chargeTimes keeps empty slots from being
				// written as reward ids.
				int growthRewardFreeVal=this.growthReward.getFreeValue();
				int[] chargeInfosKeys=this.growthReward.getKeys();
				
				for(int growthRewardI=chargeInfosKeys.Length-1;growthRewardI >= 0;--growthRewardI)
				{
					int growthRewardK=chargeInfosKeys[growthRewardI];
					
					if(growthRewardK!=growthRewardFreeVal)
					{
						int growthRewardV=growthRewardK;
						stream.writeInt(growthRewardV);
					}
				}
			}
		}
		else
		{
			this.nullObjError("growthReward");
		}
		stream.writeInt(this.chargeType);
		stream.writeFloat(this.adLayerAccCharge);
		// For string-keyed maps a null key marks an empty slot, so the loop below skips null keys
		// instead of comparing with a free value.
		if(this.chargeInfos!=null)
		{
			stream.writeLen(this.chargeInfos.size());
			
			if(!this.chargeInfos.isEmpty())
			{
				string[] chargeInfosKeys=this.chargeInfos.getKeys();
				// Keys and values come from parallel arrays, and the same index in both gives one
				// entry.
				ChargeInfoData[] chargeInfosValues=this.chargeInfos.getValues();
				
				for(int chargeInfosI=chargeInfosKeys.Length-1;chargeInfosI >= 0;--chargeInfosI)
				{
					string chargeInfosK=chargeInfosKeys[chargeInfosI];
					
					if(chargeInfosK!=null)
					{
						ChargeInfoData chargeInfosV=chargeInfosValues[chargeInfosI];
						
						// The key is written before its value is checked, so when the value is
						// null the key is already in the stream at the time nullObjError is
						// called.
						stream.writeUTF(chargeInfosK);
						
						if(chargeInfosV!=null)
						{
							// writeDataFullNotNull is the partner of readDataFullNotNull in
							// toReadBytesFull; the simple writer uses writeDataSimpleNotNull
							// instead.
							stream.writeDataFullNotNull(chargeInfosV);
						}
						else
						{
							this.nullObjError("chargeInfosV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeInfos");
		}
		// Date entries are written as a long key followed by a float value, and slots holding the
		// long free value are skipped.
		if(this.chargeDateMap!=null)
		{
			stream.writeLen(this.chargeDateMap.size());
			
			if(!this.chargeDateMap.isEmpty())
			{
				long chargeDateMapFreeVal=this.chargeDateMap.getFreeValue();
				long[] chargeDateMapKeys=this.chargeDateMap.getKeys();
				float[] chargeDateMapValues=this.chargeDateMap.getValues();
				
				for(int chargeDateMapI=chargeDateMapKeys.Length-1;chargeDateMapI >= 0;--chargeDateMapI)
				{
					long chargeDateMapK=chargeDateMapKeys[chargeDateMapI];
					
					if(chargeDateMapK!=chargeDateMapFreeVal)
					{
						float chargeDateMapV=chargeDateMapValues[chargeDateMapI];
						stream.writeLong(chargeDateMapK);
						stream.writeFloat(chargeDateMapV);
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeDateMap");
		}
		// Refund records use the same layout as chargeInfos: the count, then for each non-null key
		// the UTF key and the nested record.
		if(this.refundInfo!=null)
		{
			stream.writeLen(this.refundInfo.size());
			
			if(!this.refundInfo.isEmpty())
			{
				string[] refundInfoKeys=this.refundInfo.getKeys();
				ChargeRefundData[] refundInfoValues=this.refundInfo.getValues();
				
				for(int refundInfoI=refundInfoKeys.Length-1;refundInfoI >= 0;--refundInfoI)
				{
					string refundInfoK=refundInfoKeys[refundInfoI];
					
					if(refundInfoK!=null)
					{
						ChargeRefundData refundInfoV=refundInfoValues[refundInfoI];
						
						stream.writeUTF(refundInfoK);
						
						if(refundInfoV!=null)
						{
							stream.writeDataFullNotNull(refundInfoV);
						}
						else
						{
							this.nullObjError("refundInfoV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("refundInfo");
		}
		stream.writeLong(this.deductCoin);
		stream.writeFloat(this.adLayerMaxCharge);
		stream.writeBoolean(this.doubleRechargeActivityBuy);
		stream.writeFloat(this.totalMaxCharge);
		// Two-level write: the outer count, then for each occupied slot the long key, the inner
		// count and the inner int pairs.
		if(this.chargeMoneyTimesDateMap!=null)
		{
			stream.writeLen(this.chargeMoneyTimesDateMap.size());
			
			if(!this.chargeMoneyTimesDateMap.isEmpty())
			{
				long chargeMoneyTimesDateMapFreeVal=this.chargeMoneyTimesDateMap.getFreeValue();
				long[] chargeMoneyTimesDateMapKeys=this.chargeMoneyTimesDateMap.getKeys();
				IntIntMap[] chargeMoneyTimesDateMapValues=this.chargeMoneyTimesDateMap.getValues();
				
				for(int chargeMoneyTimesDateMapI=chargeMoneyTimesDateMapKeys.Length-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
				{
					long chargeMoneyTimesDateMapK=chargeMoneyTimesDateMapKeys[chargeMoneyTimesDateMapI];
					
					if(chargeMoneyTimesDateMapK!=chargeMoneyTimesDateMapFreeVal)
					{
						IntIntMap chargeMoneyTimesDateMapV=chargeMoneyTimesDateMapValues[chargeMoneyTimesDateMapI];
						
						// The outer key goes out before the inner map is checked for null, the
						// same order as for the string-keyed maps.
						stream.writeLong(chargeMoneyTimesDateMapK);
						if(chargeMoneyTimesDateMapV!=null)
						{
							// Each inner map writes its own size first, which the reader uses for
							// the inner loop.
							stream.writeLen(chargeMoneyTimesDateMapV.size());
							
							if(!chargeMoneyTimesDateMapV.isEmpty())
							{
								// Inner maps have their own int free value, which is separate from
								// the outer map's long free value.
								int chargeMoneyTimesDateMapVFreeVal=chargeMoneyTimesDateMapV.getFreeValue();
								int[] chargeMoneyTimesDateMapVKeys=chargeMoneyTimesDateMapV.getKeys();
								int[] chargeMoneyTimesDateMapVValues=chargeMoneyTimesDateMapV.getValues();
								
								for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVKeys.Length-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
								{
									int chargeMoneyTimesDateMapVK=chargeMoneyTimesDateMapVKeys[chargeMoneyTimesDateMapVI];
									
									if(chargeMoneyTimesDateMapVK!=chargeMoneyTimesDateMapVFreeVal)
									{
										int chargeMoneyTimesDateMapVV=chargeMoneyTimesDateMapVValues[chargeMoneyTimesDateMapVI];
										// Each inner entry is an int key then an int value, in the
										// order read back by the inner reader loop.
										stream.writeInt(chargeMoneyTimesDateMapVK);
										stream.writeInt(chargeMoneyTimesDateMapVV);
									}
								}
							}
						}
						else
						{
							this.nullObjError("chargeMoneyTimesDateMapV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeMoneyTimesDateMap");
		}
		stream.writeFloat(this.latestChargeNum);
		stream.writeLong(this.firstChargeTime);
		// The list is written in its own order from index 0 upward, unlike the sets and maps,
		// because list order is part of its value.
		if(this.chargeList!=null)
		{
			stream.writeLen(this.chargeList.size());
			
			if(!this.chargeList.isEmpty())
			{
				// The loop is bounded by length() and not by the Length of the array from
				// getValues, so only the stored elements are written and no spare capacity is.
				int[] chargeInfosValues=this.chargeList.getValues();
				
				for(int chargeListI=0,chargeListLen=this.chargeList.length();chargeListI<chargeListLen;++chargeListI)
				{
					int chargeListV=chargeInfosValues[chargeListI];
					stream.writeInt(chargeListV);
				}
			}
		}
		else
		{
			this.nullObjError("chargeList");
		}
		// maxChargeInterval is written last, matching the last read in toReadBytesFull.
		stream.writeLong(this.maxChargeInterval);
		
		// Closes the frame opened by startWriteObj.
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// Reads the simple form: the same fields in the same order as the full form, but with no start
	/// or end object markers, and nested records come from readDataSimpleNotNull.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len;
		this.accCharge=(float)stream.readFloat();
		this.latestChargeTime=(long)stream.readLong();
		this.chargeActivity=(bool)stream.readBoolean();
		_len=(int)stream.readLen();
		
		// The reuse rule is the same as in the full reader: existing collections are cleared and
		// grown, and missing ones are made.
		if(this.chargeTimes!=null) {this.chargeTimes.clear();this.chargeTimes.ensureCapacity(_len);}
		else this.chargeTimes=new IntSet();
		
		IntSet chargeTimesT=this.chargeTimes;
		
		for(int chargeTimesI=_len-1;chargeTimesI >= 0;--chargeTimesI)
		{
			int chargeTimesV;
			chargeTimesV=(int)stream.readInt();
			chargeTimesT.add(chargeTimesV);
		}
		this.totalChargeTimes=(int)stream.readInt();
		this.isBuyGrowth=(bool)stream.readBoolean();
		_len=(int)stream.readLen();
		
		if(this.growthReward!=null) {this.growthReward.clear();this.growthReward.ensureCapacity(_len);}
		else this.growthReward=new IntSet();
		
		IntSet growthRewardT=this.growthReward;
		
		for(int growthRewardI=_len-1;growthRewardI >= 0;--growthRewardI)
		{
			int growthRewardV;
			growthRewardV=(int)stream.readInt();
			growthRewardT.add(growthRewardV);
		}
		this.chargeType=(int)stream.readInt();
		this.adLayerAccCharge=(float)stream.readFloat();
		_len=(int)stream.readLen();
		
		if(this.chargeInfos!=null) {this.chargeInfos.clear();this.chargeInfos.ensureCapacity(_len);}
		else this.chargeInfos=new SMap<string,ChargeInfoData>(_len);
		
		SMap<string,ChargeInfoData> chargeInfosT=this.chargeInfos;
		
		for(int chargeInfosI=_len-1;chargeInfosI >= 0;--chargeInfosI)
		{
			string chargeInfosK;
			ChargeInfoData chargeInfosV;
			
			chargeInfosK=stream.readUTF();
			// The result is cast straight to ChargeInfoData with no fallback copy, so a record of
			// any other type raises InvalidCastException at this cast instead of going through
			// throwTypeReadError.
			chargeInfosV=(ChargeInfoData)stream.readDataSimpleNotNull();
			chargeInfosT.put(chargeInfosK,chargeInfosV);
		}
		_len=(int)stream.readLen();
		
		if(this.chargeDateMap!=null) {this.chargeDateMap.clear();this.chargeDateMap.ensureCapacity(_len);}
		else this.chargeDateMap=new LongObjectMap<float>(_len);
		
		LongObjectMap<float> chargeDateMapT=this.chargeDateMap;
		
		for(int chargeDateMapI=_len-1;chargeDateMapI >= 0;--chargeDateMapI)
		{
			long chargeDateMapK;
			float chargeDateMapV;
			
			chargeDateMapK=stream.readLong();
			chargeDateMapV=(float)stream.readFloat();
			// Date entries are read as long key and float value, the same as in the full form.
			chargeDateMapT.put(chargeDateMapK,chargeDateMapV);
		}
		_len=(int)stream.readLen();
		
		if(this.refundInfo!=null) {this.refundInfo.clear();this.refundInfo.ensureCapacity(_len);}
		else this.refundInfo=new SMap<string,ChargeRefundData>(_len);
		
		SMap<string,ChargeRefundData> refundInfoT=this.refundInfo;
		
		for(int refundInfoI=_len-1;refundInfoI >= 0;--refundInfoI)
		{
			string refundInfoK;
			ChargeRefundData refundInfoV;
			
			refundInfoK=stream.readUTF();
			// Refund records are cast directly as well, without the type check the full reader
			// does.
			refundInfoV=(ChargeRefundData)stream.readDataSimpleNotNull();
			refundInfoT.put(refundInfoK,refundInfoV);
		}
		this.deductCoin=(long)stream.readLong();
		this.adLayerMaxCharge=(float)stream.readFloat();
		this.doubleRechargeActivityBuy=(bool)stream.readBoolean();
		this.totalMaxCharge=(float)stream.readFloat();
		_len=(int)stream.readLen();
		
		if(this.chargeMoneyTimesDateMap!=null) {this.chargeMoneyTimesDateMap.clear();this.chargeMoneyTimesDateMap.ensureCapacity(_len);}
		else this.chargeMoneyTimesDateMap=new LongObjectMap<IntIntMap>(_len);
		
		LongObjectMap<IntIntMap> chargeMoneyTimesDateMapT=this.chargeMoneyTimesDateMap;
		
		for(int chargeMoneyTimesDateMapI=_len-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
		{
			long chargeMoneyTimesDateMapK;
			IntIntMap chargeMoneyTimesDateMapV;
			
			chargeMoneyTimesDateMapK=stream.readLong();
			int chargeMoneyTimesDateMapVLen=(int)stream.readLen();
			
			// As in the full reader, each inner IntIntMap is new, sized by its own length prefix.
			chargeMoneyTimesDateMapV=new IntIntMap(chargeMoneyTimesDateMapVLen);
			
			IntIntMap chargeMoneyTimesDateMapVT=chargeMoneyTimesDateMapV;
			
			for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVLen-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
			{
				int chargeMoneyTimesDateMapVK;
				int chargeMoneyTimesDateMapVV;
				
				chargeMoneyTimesDateMapVK=stream.readInt();
				chargeMoneyTimesDateMapVV=(int)stream.readInt();
				chargeMoneyTimesDateMapVT.put(chargeMoneyTimesDateMapVK,chargeMoneyTimesDateMapVV);
			}
			chargeMoneyTimesDateMapT.put(chargeMoneyTimesDateMapK,chargeMoneyTimesDateMapV);
		}
		this.latestChargeNum=(float)stream.readFloat();
		this.firstChargeTime=(long)stream.readLong();
		_len=(int)stream.readLen();
		
		if(this.chargeList!=null) {this.chargeList.clear();this.chargeList.ensureCapacity(_len);}
		else this.chargeList=new IntList();
		
		IntList chargeListT=this.chargeList;
		
		// Values are added in stream order, so the list keeps the order that toWriteBytesSimple
		// wrote.
		for(int chargeListI=_len-1;chargeListI >= 0;--chargeListI)
		{
			int chargeListV;
			chargeListV=(int)stream.readInt();
			chargeListT.add(chargeListV);
		}
		// No endReadObj follows, because the simple form has no frame to close.
		this.maxChargeInterval=(long)stream.readLong();
	}
	
	/// <summary>
	/// Writes the simple form, which is the same field order and collection layout as
	/// toWriteBytesFull, but without startWriteObj and endWriteObj, and with nested records passed
	/// to writeDataSimpleNotNull. Only toReadBytesSimple can read this output back.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeFloat(this.accCharge);
		stream.writeLong(this.latestChargeTime);
		stream.writeBoolean(this.chargeActivity);
		// A null set again produces no bytes and a call to nullObjError.
		if(this.chargeTimes!=null)
		{
			stream.writeLen(this.chargeTimes.size());
			
			if(!this.chargeTimes.isEmpty())
			{
				// Free slots are skipped exactly as in the full writer.
				int chargeTimesFreeVal=this.chargeTimes.getFreeValue();
				int[] chargeInfosKeys=this.chargeTimes.getKeys();
				
				for(int chargeTimesI=chargeInfosKeys.Length-1;chargeTimesI >= 0;--chargeTimesI)
				{
					int chargeTimesK=chargeInfosKeys[chargeTimesI];
					
					if(chargeTimesK!=chargeTimesFreeVal)
					{
						int chargeTimesV=chargeTimesK;
						stream.writeInt(chargeTimesV);
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeTimes");
		}
		stream.writeInt(this.totalChargeTimes);
		stream.writeBoolean(this.isBuyGrowth);
		if(this.growthReward!=null)
		{
			stream.writeLen(this.growthReward.size());
			
			if(!this.growthReward.isEmpty())
			{
				int growthRewardFreeVal=this.growthReward.getFreeValue();
				int[] chargeInfosKeys=this.growthReward.getKeys();
				
				for(int growthRewardI=chargeInfosKeys.Length-1;growthRewardI >= 0;--growthRewardI)
				{
					int growthRewardK=chargeInfosKeys[growthRewardI];
					
					if(growthRewardK!=growthRewardFreeVal)
					{
						int growthRewardV=growthRewardK;
						stream.writeInt(growthRewardV);
					}
				}
			}
		}
		else
		{
			this.nullObjError("growthReward");
		}
		stream.writeInt(this.chargeType);
		stream.writeFloat(this.adLayerAccCharge);
		// String-keyed maps skip null keys, and a null value after a written key goes to
		// nullObjError.
		if(this.chargeInfos!=null)
		{
			stream.writeLen(this.chargeInfos.size());
			
			if(!this.chargeInfos.isEmpty())
			{
				string[] chargeInfosKeys=this.chargeInfos.getKeys();
				ChargeInfoData[] chargeInfosValues=this.chargeInfos.getValues();
				
				for(int chargeInfosI=chargeInfosKeys.Length-1;chargeInfosI >= 0;--chargeInfosI)
				{
					string chargeInfosK=chargeInfosKeys[chargeInfosI];
					
					if(chargeInfosK!=null)
					{
						ChargeInfoData chargeInfosV=chargeInfosValues[chargeInfosI];
						
						stream.writeUTF(chargeInfosK);
						
						if(chargeInfosV!=null)
						{
							// The simple nested write pairs with readDataSimpleNotNull and the
							// direct cast in toReadBytesSimple.
							stream.writeDataSimpleNotNull(chargeInfosV);
						}
						else
						{
							this.nullObjError("chargeInfosV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeInfos");
		}
		if(this.chargeDateMap!=null)
		{
			stream.writeLen(this.chargeDateMap.size());
			
			if(!this.chargeDateMap.isEmpty())
			{
				long chargeDateMapFreeVal=this.chargeDateMap.getFreeValue();
				long[] chargeDateMapKeys=this.chargeDateMap.getKeys();
				float[] chargeDateMapValues=this.chargeDateMap.getValues();
				
				for(int chargeDateMapI=chargeDateMapKeys.Length-1;chargeDateMapI >= 0;--chargeDateMapI)
				{
					long chargeDateMapK=chargeDateMapKeys[chargeDateMapI];
					
					if(chargeDateMapK!=chargeDateMapFreeVal)
					{
						float chargeDateMapV=chargeDateMapValues[chargeDateMapI];
						stream.writeLong(chargeDateMapK);
						stream.writeFloat(chargeDateMapV);
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeDateMap");
		}
		if(this.refundInfo!=null)
		{
			stream.writeLen(this.refundInfo.size());
			
			if(!this.refundInfo.isEmpty())
			{
				string[] refundInfoKeys=this.refundInfo.getKeys();
				ChargeRefundData[] refundInfoValues=this.refundInfo.getValues();
				
				for(int refundInfoI=refundInfoKeys.Length-1;refundInfoI >= 0;--refundInfoI)
				{
					string refundInfoK=refundInfoKeys[refundInfoI];
					
					if(refundInfoK!=null)
					{
						ChargeRefundData refundInfoV=refundInfoValues[refundInfoI];
						
						stream.writeUTF(refundInfoK);
						
						if(refundInfoV!=null)
						{
							stream.writeDataSimpleNotNull(refundInfoV);
						}
						else
						{
							this.nullObjError("refundInfoV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("refundInfo");
		}
		stream.writeLong(this.deductCoin);
		stream.writeFloat(this.adLayerMaxCharge);
		stream.writeBoolean(this.doubleRechargeActivityBuy);
		stream.writeFloat(this.totalMaxCharge);
		// The nested map layout is the same as in the full form: long key, inner count, then int
		// pairs.
		if(this.chargeMoneyTimesDateMap!=null)
		{
			stream.writeLen(this.chargeMoneyTimesDateMap.size());
			
			if(!this.chargeMoneyTimesDateMap.isEmpty())
			{
				long chargeMoneyTimesDateMapFreeVal=this.chargeMoneyTimesDateMap.getFreeValue();
				long[] chargeMoneyTimesDateMapKeys=this.chargeMoneyTimesDateMap.getKeys();
				IntIntMap[] chargeMoneyTimesDateMapValues=this.chargeMoneyTimesDateMap.getValues();
				
				for(int chargeMoneyTimesDateMapI=chargeMoneyTimesDateMapKeys.Length-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
				{
					long chargeMoneyTimesDateMapK=chargeMoneyTimesDateMapKeys[chargeMoneyTimesDateMapI];
					
					if(chargeMoneyTimesDateMapK!=chargeMoneyTimesDateMapFreeVal)
					{
						IntIntMap chargeMoneyTimesDateMapV=chargeMoneyTimesDateMapValues[chargeMoneyTimesDateMapI];
						
						stream.writeLong(chargeMoneyTimesDateMapK);
						if(chargeMoneyTimesDateMapV!=null)
						{
							stream.writeLen(chargeMoneyTimesDateMapV.size());
							
							if(!chargeMoneyTimesDateMapV.isEmpty())
							{
								int chargeMoneyTimesDateMapVFreeVal=chargeMoneyTimesDateMapV.getFreeValue();
								int[] chargeMoneyTimesDateMapVKeys=chargeMoneyTimesDateMapV.getKeys();
								int[] chargeMoneyTimesDateMapVValues=chargeMoneyTimesDateMapV.getValues();
								
								for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVKeys.Length-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
								{
									int chargeMoneyTimesDateMapVK=chargeMoneyTimesDateMapVKeys[chargeMoneyTimesDateMapVI];
									
									if(chargeMoneyTimesDateMapVK!=chargeMoneyTimesDateMapVFreeVal)
									{
										int chargeMoneyTimesDateMapVV=chargeMoneyTimesDateMapVValues[chargeMoneyTimesDateMapVI];
										stream.writeInt(chargeMoneyTimesDateMapVK);
										stream.writeInt(chargeMoneyTimesDateMapVV);
									}
								}
							}
						}
						else
						{
							this.nullObjError("chargeMoneyTimesDateMapV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("chargeMoneyTimesDateMap");
		}
		stream.writeFloat(this.latestChargeNum);
		stream.writeLong(this.firstChargeTime);
		if(this.chargeList!=null)
		{
			stream.writeLen(this.chargeList.size());
			
			if(!this.chargeList.isEmpty())
			{
				// Only the first length() values of the backing array are written, in index order.
				int[] chargeInfosValues=this.chargeList.getValues();
				
				for(int chargeListI=0,chargeListLen=this.chargeList.length();chargeListI<chargeListLen;++chargeListI)
				{
					int chargeListV=chargeInfosValues[chargeListI];
					stream.writeInt(chargeListV);
				}
			}
		}
		else
		{
			this.nullObjError("chargeList");
		}
		// Ends with maxChargeInterval and nothing after it.
		stream.writeLong(this.maxChargeInterval);
	}
	
	/// <summary>
	/// Shallow copy: scalars are copied by value, and each collection field is set to the same
	/// object as in the source. Afterwards the two records share their sets, maps and list, so
	/// adding a charge id through one is seen through the other. A source that is not a
	/// StorePartData leaves this record unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type makes the method return before any field is assigned.
		if(!(data is StorePartData))
			return;
		
		StorePartData mData=(StorePartData)data;
		
		this.accCharge=mData.accCharge;
		this.latestChargeTime=mData.latestChargeTime;
		this.chargeActivity=mData.chargeActivity;
		// A reference assignment: from here on chargeTimes is the source's own set, not a copy of
		// it.
		this.chargeTimes=mData.chargeTimes;
		this.totalChargeTimes=mData.totalChargeTimes;
		this.isBuyGrowth=mData.isBuyGrowth;
		this.growthReward=mData.growthReward;
		this.chargeType=mData.chargeType;
		this.adLayerAccCharge=mData.adLayerAccCharge;
		// The maps are shared too, and so are the ChargeInfoData and ChargeRefundData records
		// inside them.
		this.chargeInfos=mData.chargeInfos;
		this.chargeDateMap=mData.chargeDateMap;
		this.refundInfo=mData.refundInfo;
		this.deductCoin=mData.deductCoin;
		this.adLayerMaxCharge=mData.adLayerMaxCharge;
		this.doubleRechargeActivityBuy=mData.doubleRechargeActivityBuy;
		this.totalMaxCharge=mData.totalMaxCharge;
		this.chargeMoneyTimesDateMap=mData.chargeMoneyTimesDateMap;
		this.latestChargeNum=mData.latestChargeNum;
		this.firstChargeTime=mData.firstChargeTime;
		this.chargeList=mData.chargeList;
		this.maxChargeInterval=mData.maxChargeInterval;
	}
	
	/// <summary>
	/// Deep copy: scalars are copied, and each collection is rebuilt in this record's own instance.
	/// Nested records are copied with clone(), and inner IntIntMaps are rebuilt entry by entry, so
	/// later changes to the source do not show up here. A source that is not a StorePartData leaves
	/// this record unchanged.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is StorePartData))
			return;
		
		StorePartData mData=(StorePartData)data;
		
		this.accCharge=mData.accCharge;
		this.latestChargeTime=mData.latestChargeTime;
		this.chargeActivity=mData.chargeActivity;
		// Only a non-null source set is copied into this record's set; a null source makes this
		// field null as well and calls nullObjError.
		if(mData.chargeTimes!=null)
		{
			// This record's existing set is cleared and reused when there is one, so other code
			// holding that set sees the copied contents.
			if(this.chargeTimes!=null) {this.chargeTimes.clear();this.chargeTimes.ensureCapacity(mData.chargeTimes.size());}
			else this.chargeTimes=new IntSet();
			
			IntSet chargeTimesT=this.chargeTimes;
			
			if(!mData.chargeTimes.isEmpty())
			{
				// Free slots of the source set are skipped, so only real members are added.
				int chargeTimesFreeVal=mData.chargeTimes.getFreeValue();
				int[] chargeTimesKeys=mData.chargeTimes.getKeys();
				
				for(int chargeTimesI=chargeTimesKeys.Length-1;chargeTimesI >= 0;--chargeTimesI)
				{
					int chargeTimesK=chargeTimesKeys[chargeTimesI];
					
					if(chargeTimesK!=chargeTimesFreeVal)
					{
						int chargeTimesV=(int)(chargeTimesK);
						chargeTimesT.add(chargeTimesV);
					}
				}
			}
		}
		else
		{
			// The field is set to null before nullObjError is called, so after the call this
			// record mirrors the source's null.
			this.chargeTimes=null;
			this.nullObjError("chargeTimes");
		}
		this.totalChargeTimes=mData.totalChargeTimes;
		this.isBuyGrowth=mData.isBuyGrowth;
		if(mData.growthReward!=null)
		{
			// growthReward is copied exactly like chargeTimes, reusing this record's set when it
			// exists.
			if(this.growthReward!=null) {this.growthReward.clear();this.growthReward.ensureCapacity(mData.growthReward.size());}
			else this.growthReward=new IntSet();
			
			IntSet growthRewardT=this.growthReward;
			
			if(!mData.growthReward.isEmpty())
			{
				int growthRewardFreeVal=mData.growthReward.getFreeValue();
				int[] growthRewardKeys=mData.growthReward.getKeys();
				
				for(int growthRewardI=growthRewardKeys.Length-1;growthRewardI >= 0;--growthRewardI)
				{
					int growthRewardK=growthRewardKeys[growthRewardI];
					
					if(growthRewardK!=growthRewardFreeVal)
					{
						int growthRewardV=(int)(growthRewardK);
						growthRewardT.add(growthRewardV);
					}
				}
			}
		}
		else
		{
			this.growthReward=null;
			this.nullObjError("growthReward");
		}
		this.chargeType=mData.chargeType;
		this.adLayerAccCharge=mData.adLayerAccCharge;
		// Keys are copied as they are, since strings are immutable, and each value is cloned
		// below.
		if(mData.chargeInfos!=null)
		{
			if(this.chargeInfos!=null) {this.chargeInfos.clear();this.chargeInfos.ensureCapacity(mData.chargeInfos.size());}
			else this.chargeInfos=new SMap<string,ChargeInfoData>(mData.chargeInfos.size());
			
			SMap<string,ChargeInfoData> chargeInfosT=this.chargeInfos;
			
			if(!mData.chargeInfos.isEmpty())
			{
				string[] chargeInfosKeys=mData.chargeInfos.getKeys();
				ChargeInfoData[] chargeInfosValues=mData.chargeInfos.getValues();
				
				for(int chargeInfosI=chargeInfosKeys.Length-1;chargeInfosI >= 0;--chargeInfosI)
				{
					string chargeInfosK=chargeInfosKeys[chargeInfosI];
					
					if(chargeInfosK!=null)
					{
						ChargeInfoData chargeInfosV=chargeInfosValues[chargeInfosI];
						
						String _key_chargeInfosV=(string)(chargeInfosK);
						
						ChargeInfoData _value_chargeInfosV;
						
						if(chargeInfosV!=null)
						{
							// clone() gives this record its own ChargeInfoData, so changing a
							// copied entry does not change the source's entry.
							_value_chargeInfosV=(ChargeInfoData)chargeInfosV.clone();
						}
						else
						{
							// A null source value is still stored under its key after nullObjError
							// is called, so the key set matches the source.
							_value_chargeInfosV=(ChargeInfoData)null;
							
							this.nullObjError("chargeInfosU");
						}
						chargeInfosT.put(_key_chargeInfosV,_value_chargeInfosV);
					}
				}
			}
		}
		else
		{
			this.chargeInfos=null;
			this.nullObjError("chargeInfos");
		}
		// The date map holds only value types, so copying keys and floats one by one is already a
		// full copy.
		if(mData.chargeDateMap!=null)
		{
			if(this.chargeDateMap!=null) {this.chargeDateMap.clear();this.chargeDateMap.ensureCapacity(mData.chargeDateMap.size());}
			else this.chargeDateMap=new LongObjectMap<float>(mData.chargeDateMap.size());
			
			LongObjectMap<float> chargeDateMapT=this.chargeDateMap;
			
			if(!mData.chargeDateMap.isEmpty())
			{
				long chargeDateMapFreeVal=mData.chargeDateMap.getFreeValue();
				long[] chargeDateMapKeys=mData.chargeDateMap.getKeys();
				float[] chargeDateMapValues=mData.chargeDateMap.getValues();
				
				for(int chargeDateMapI=chargeDateMapKeys.Length-1;chargeDateMapI >= 0;--chargeDateMapI)
				{
					long chargeDateMapK=chargeDateMapKeys[chargeDateMapI];
					
					// Slots holding the long free value are skipped, so only real entries are
					// copied.
					if(chargeDateMapK!=chargeDateMapFreeVal)
					{
						float chargeDateMapV=chargeDateMapValues[chargeDateMapI];
						
						long _key_chargeDateMapV=(long)(chargeDateMapK);
						float _value_chargeDateMapV=(float)(chargeDateMapV);
						chargeDateMapT.put(_key_chargeDateMapV,_value_chargeDateMapV);
					}
				}
			}
		}
		else
		{
			this.chargeDateMap=null;
			this.nullObjError("chargeDateMap");
		}
		// Refund records are cloned one by one, as chargeInfos is.
		if(mData.refundInfo!=null)
		{
			if(this.refundInfo!=null) {this.refundInfo.clear();this.refundInfo.ensureCapacity(mData.refundInfo.size());}
			else this.refundInfo=new SMap<string,ChargeRefundData>(mData.refundInfo.size());
			
			SMap<string,ChargeRefundData> refundInfoT=this.refundInfo;
			
			if(!mData.refundInfo.isEmpty())
			{
				string[] refundInfoKeys=mData.refundInfo.getKeys();
				ChargeRefundData[] refundInfoValues=mData.refundInfo.getValues();
				
				for(int refundInfoI=refundInfoKeys.Length-1;refundInfoI >= 0;--refundInfoI)
				{
					string refundInfoK=refundInfoKeys[refundInfoI];
					
					if(refundInfoK!=null)
					{
						ChargeRefundData refundInfoV=refundInfoValues[refundInfoI];
						
						String _key_refundInfoV=(string)(refundInfoK);
						
						ChargeRefundData _value_refundInfoV;
						
						if(refundInfoV!=null)
						{
							// Each refund record is cloned, so the copy never shares a
							// ChargeRefundData with the source.
							_value_refundInfoV=(ChargeRefundData)refundInfoV.clone();
						}
						else
						{
							_value_refundInfoV=(ChargeRefundData)null;
							
							this.nullObjError("refundInfoU");
						}
						refundInfoT.put(_key_refundInfoV,_value_refundInfoV);
					}
				}
			}
		}
		else
		{
			this.refundInfo=null;
			this.nullObjError("refundInfo");
		}
		this.deductCoin=mData.deductCoin;
		this.adLayerMaxCharge=mData.adLayerMaxCharge;
		this.doubleRechargeActivityBuy=mData.doubleRechargeActivityBuy;
		this.totalMaxCharge=mData.totalMaxCharge;
		// For the nested map, the outer map is reused or made as for the other maps, and each
		// inner map below is newly made.
		if(mData.chargeMoneyTimesDateMap!=null)
		{
			if(this.chargeMoneyTimesDateMap!=null) {this.chargeMoneyTimesDateMap.clear();this.chargeMoneyTimesDateMap.ensureCapacity(mData.chargeMoneyTimesDateMap.size());}
			else this.chargeMoneyTimesDateMap=new LongObjectMap<IntIntMap>(mData.chargeMoneyTimesDateMap.size());
			
			LongObjectMap<IntIntMap> chargeMoneyTimesDateMapT=this.chargeMoneyTimesDateMap;
			
			if(!mData.chargeMoneyTimesDateMap.isEmpty())
			{
				long chargeMoneyTimesDateMapFreeVal=mData.chargeMoneyTimesDateMap.getFreeValue();
				long[] chargeMoneyTimesDateMapKeys=mData.chargeMoneyTimesDateMap.getKeys();
				IntIntMap[] chargeMoneyTimesDateMapValues=mData.chargeMoneyTimesDateMap.getValues();
				
				for(int chargeMoneyTimesDateMapI=chargeMoneyTimesDateMapKeys.Length-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
				{
					long chargeMoneyTimesDateMapK=chargeMoneyTimesDateMapKeys[chargeMoneyTimesDateMapI];
					
					if(chargeMoneyTimesDateMapK!=chargeMoneyTimesDateMapFreeVal)
					{
						IntIntMap chargeMoneyTimesDateMapV=chargeMoneyTimesDateMapValues[chargeMoneyTimesDateMapI];
						
						long _key_chargeMoneyTimesDateMapV=(long)(chargeMoneyTimesDateMapK);
						
						IntIntMap _value_chargeMoneyTimesDateMapV;
						
						if(chargeMoneyTimesDateMapV!=null)
						{
							// A new inner map per key, sized to the source inner map, so no inner
							// map is shared with the source.
							_value_chargeMoneyTimesDateMapV=new IntIntMap(chargeMoneyTimesDateMapV.size());
							
							IntIntMap chargeMoneyTimesDateMapVT=_value_chargeMoneyTimesDateMapV;
							
							if(!chargeMoneyTimesDateMapV.isEmpty())
							{
								int chargeMoneyTimesDateMapVFreeVal=chargeMoneyTimesDateMapV.getFreeValue();
								int[] chargeMoneyTimesDateMapVKeys=chargeMoneyTimesDateMapV.getKeys();
								int[] chargeMoneyTimesDateMapVValues=chargeMoneyTimesDateMapV.getValues();
								
								for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVKeys.Length-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
								{
									int chargeMoneyTimesDateMapVK=chargeMoneyTimesDateMapVKeys[chargeMoneyTimesDateMapVI];
									
									if(chargeMoneyTimesDateMapVK!=chargeMoneyTimesDateMapVFreeVal)
									{
										int chargeMoneyTimesDateMapVV=chargeMoneyTimesDateMapVValues[chargeMoneyTimesDateMapVI];
										
										int _key_chargeMoneyTimesDateMapVV=(int)(chargeMoneyTimesDateMapVK);
										int _value_chargeMoneyTimesDateMapVV=(int)(chargeMoneyTimesDateMapVV);
										chargeMoneyTimesDateMapVT.put(_key_chargeMoneyTimesDateMapVV,_value_chargeMoneyTimesDateMapVV);
									}
								}
							}
						}
						else
						{
							// A null inner map is reported and then stored as null under its key.
							_value_chargeMoneyTimesDateMapV=(IntIntMap)null;
							
							this.nullObjError("chargeMoneyTimesDateMapU");
						}
						chargeMoneyTimesDateMapT.put(_key_chargeMoneyTimesDateMapV,_value_chargeMoneyTimesDateMapV);
					}
				}
			}
		}
		else
		{
			this.chargeMoneyTimesDateMap=null;
			this.nullObjError("chargeMoneyTimesDateMap");
		}
		this.latestChargeNum=mData.latestChargeNum;
		this.firstChargeTime=mData.firstChargeTime;
		if(mData.chargeList!=null)
		{
			// A list reused here is cleared first, so old elements do not stay after the copied
			// ones.
			if(this.chargeList!=null) {this.chargeList.clear();this.chargeList.ensureCapacity(mData.chargeList.size());}
			else this.chargeList=new IntList();
			
			IntList chargeListT=this.chargeList;
			
			if(!mData.chargeList.isEmpty())
			{
				int[] chargeInfosValues=mData.chargeList.getValues();
				
				// Elements are copied in index order up to length(), so the copy keeps the
				// source's order and duplicates.
				for(int chargeListI=0,chargeListLen=mData.chargeList.length();chargeListI<chargeListLen;++chargeListI)
				{
					int chargeListV=chargeInfosValues[chargeListI];
					chargeListT.add(chargeListV);
				}
			}
		}
		else
		{
			this.chargeList=null;
			this.nullObjError("chargeList");
		}
		this.maxChargeInterval=mData.maxChargeInterval;
	}
	
	/// <summary>
	/// Compares field by field in the same order as the writers and returns false at the first
	/// difference. The argument is cast to StorePartData with no type test, so a record of any
	/// other type raises InvalidCastException. Floats are compared with !=, which means exact
	/// bit-level equality of the stored values, with no tolerance.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		StorePartData mData=(StorePartData)data;
		
		if(this.accCharge!=mData.accCharge)
			return false;
		
		if(this.latestChargeTime!=mData.latestChargeTime)
			return false;
		
		if(this.chargeActivity!=mData.chargeActivity)
			return false;
		
		// The null cases are checked first: both null counts as equal, and exactly one null counts
		// as different.
		if(mData.chargeTimes!=null)
		{
			if(this.chargeTimes==null)
				return false;
			
			// Equal sizes and every member of this set also being in the other means the two sets
			// are equal, because a set holds no duplicates. For example {1,4} and {4,1} are equal,
			// and {1,4} and {1,5} differ at 4 or 1.
			if(this.chargeTimes.size()!=mData.chargeTimes.size())
				return false;
			else
			{
				IntSet _otherMapT=mData.chargeTimes;
				
				if(!this.chargeTimes.isEmpty())
				{
					// Free slots are skipped so that empty slots are never looked up as members.
					int chargeTimesFreeVal=this.chargeTimes.getFreeValue();
					int[] chargeTimesKeys=this.chargeTimes.getKeys();
					
					for(int chargeTimesI=chargeTimesKeys.Length-1;chargeTimesI >= 0;--chargeTimesI)
					{
						int chargeTimesK=chargeTimesKeys[chargeTimesI];
						
						if(chargeTimesK!=chargeTimesFreeVal)
						{
							int chargeTimesV;
							chargeTimesV=(int) chargeTimesK;
							
							// The lookup is done in the other set, so the slot layouts of the two
							// sets do not matter.
							if(!_otherMapT.contains(chargeTimesV))
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(this.chargeTimes!=null)
		{
			return false;
		}
		if(this.totalChargeTimes!=mData.totalChargeTimes)
			return false;
		
		if(this.isBuyGrowth!=mData.isBuyGrowth)
			return false;
		
		// growthReward is compared like chargeTimes, by size and then membership.
		if(mData.growthReward!=null)
		{
			if(this.growthReward==null)
				return false;
			
			if(this.growthReward.size()!=mData.growthReward.size())
				return false;
			else
			{
				IntSet _otherMapT=mData.growthReward;
				
				if(!this.growthReward.isEmpty())
				{
					int growthRewardFreeVal=this.growthReward.getFreeValue();
					int[] growthRewardKeys=this.growthReward.getKeys();
					
					for(int growthRewardI=growthRewardKeys.Length-1;growthRewardI >= 0;--growthRewardI)
					{
						int growthRewardK=growthRewardKeys[growthRewardI];
						
						if(growthRewardK!=growthRewardFreeVal)
						{
							int growthRewardV;
							growthRewardV=(int) growthRewardK;
							
							if(!_otherMapT.contains(growthRewardV))
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(this.growthReward!=null)
		{
			return false;
		}
		if(this.chargeType!=mData.chargeType)
			return false;
		
		if(this.adLayerAccCharge!=mData.adLayerAccCharge)
			return false;
		
		// Map equality is checked as equal sizes, then a check for each key of this map in the
		// other.
		if(mData.chargeInfos!=null)
		{
			if(this.chargeInfos==null)
				return false;
			
			if(this.chargeInfos.size()!=mData.chargeInfos.size())
				return false;
			else
			{
				SMap<string,ChargeInfoData> _otherMapT=mData.chargeInfos;
				
				if(!this.chargeInfos.isEmpty())
				{
					string[] chargeInfosKeys=this.chargeInfos.getKeys();
					ChargeInfoData[] chargeInfosValues=this.chargeInfos.getValues();
					
					for(int chargeInfosI=chargeInfosKeys.Length-1;chargeInfosI >= 0;--chargeInfosI)
					{
						string chargeInfosK=chargeInfosKeys[chargeInfosI];
						
						if(chargeInfosK!=null)
						{
							ChargeInfoData chargeInfosV=chargeInfosValues[chargeInfosI];
							String  K=chargeInfosK;
							
							// The other value is looked up by key, so entry order in the two maps
							// does not matter.
							ChargeInfoData chargeInfosOther=(ChargeInfoData)_otherMapT.get(K);
							
							// Two null values under the same key count as equal, and a null on
							// only one side counts as different.
							if(chargeInfosOther!=null)
							{
								if(chargeInfosV==null)
									return false;
								
								// Nested records are compared with their own dataEquals, not by
								// reference.
								if(!chargeInfosV.dataEquals(chargeInfosOther))
								{
									return false;
								}
							}
							else if(chargeInfosV!=null)
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(this.chargeInfos!=null)
		{
			return false;
		}
		// The date map compares float values exactly for each key of this map.
		if(mData.chargeDateMap!=null)
		{
			if(this.chargeDateMap==null)
				return false;
			
			if(this.chargeDateMap.size()!=mData.chargeDateMap.size())
				return false;
			else
			{
				LongObjectMap<float> _otherMapT=mData.chargeDateMap;
				
				if(!this.chargeDateMap.isEmpty())
				{
					long chargeDateMapFreeVal=this.chargeDateMap.getFreeValue();
					long[] chargeDateMapKeys=this.chargeDateMap.getKeys();
					float[] chargeDateMapValues=this.chargeDateMap.getValues();
					
					for(int chargeDateMapI=chargeDateMapKeys.Length-1;chargeDateMapI >= 0;--chargeDateMapI)
					{
						long chargeDateMapK=chargeDateMapKeys[chargeDateMapI];
						
						if(chargeDateMapK!=chargeDateMapFreeVal)
						{
							float chargeDateMapV;
							chargeDateMapV=(float) chargeDateMapValues[chargeDateMapI];
							
							float chargeDateMapOther;
							chargeDateMapOther=(float) _otherMapT.get((long)chargeDateMapK);
							
							// The value alone cannot tell a missing key from a stored value, so
							// contains is also required. Without it, a key absent from the other
							// map could pass when get returns a value equal to this one.
							if(chargeDateMapV!=chargeDateMapOther || !_otherMapT.contains((long)chargeDateMapK))
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(this.chargeDateMap!=null)
		{
			return false;
		}
		// Refund records are compared the same way as chargeInfos.
		if(mData.refundInfo!=null)
		{
			if(this.refundInfo==null)
				return false;
			
			if(this.refundInfo.size()!=mData.refundInfo.size())
				return false;
			else
			{
				SMap<string,ChargeRefundData> _otherMapT=mData.refundInfo;
				
				if(!this.refundInfo.isEmpty())
				{
					string[] refundInfoKeys=this.refundInfo.getKeys();
					ChargeRefundData[] refundInfoValues=this.refundInfo.getValues();
					
					for(int refundInfoI=refundInfoKeys.Length-1;refundInfoI >= 0;--refundInfoI)
					{
						string refundInfoK=refundInfoKeys[refundInfoI];
						
						if(refundInfoK!=null)
						{
							ChargeRefundData refundInfoV=refundInfoValues[refundInfoI];
							String  K=refundInfoK;
							
							ChargeRefundData refundInfoOther=(ChargeRefundData)_otherMapT.get(K);
							
							if(refundInfoOther!=null)
							{
								if(refundInfoV==null)
									return false;
								
								if(!refundInfoV.dataEquals(refundInfoOther))
								{
									return false;
								}
							}
							else if(refundInfoV!=null)
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(this.refundInfo!=null)
		{
			return false;
		}
		if(this.deductCoin!=mData.deductCoin)
			return false;
		
		if(this.adLayerMaxCharge!=mData.adLayerMaxCharge)
			return false;
		
		if(this.doubleRechargeActivityBuy!=mData.doubleRechargeActivityBuy)
			return false;
		
		if(this.totalMaxCharge!=mData.totalMaxCharge)
			return false;
		
		// The nested map is compared at both levels: the outer sizes and keys, then for each key
		// the inner sizes and each inner int pair.
		if(mData.chargeMoneyTimesDateMap!=null)
		{
			if(this.chargeMoneyTimesDateMap==null)
				return false;
			
			if(this.chargeMoneyTimesDateMap.size()!=mData.chargeMoneyTimesDateMap.size())
				return false;
			else
			{
				LongObjectMap<IntIntMap> _otherMapT=mData.chargeMoneyTimesDateMap;
				
				if(!this.chargeMoneyTimesDateMap.isEmpty())
				{
					long chargeMoneyTimesDateMapFreeVal=this.chargeMoneyTimesDateMap.getFreeValue();
					long[] chargeMoneyTimesDateMapKeys=this.chargeMoneyTimesDateMap.getKeys();
					IntIntMap[] chargeMoneyTimesDateMapValues=this.chargeMoneyTimesDateMap.getValues();
					
					for(int chargeMoneyTimesDateMapI=chargeMoneyTimesDateMapKeys.Length-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
					{
						long chargeMoneyTimesDateMapK=chargeMoneyTimesDateMapKeys[chargeMoneyTimesDateMapI];
						
						if(chargeMoneyTimesDateMapK!=chargeMoneyTimesDateMapFreeVal)
						{
							IntIntMap chargeMoneyTimesDateMapV=(IntIntMap) chargeMoneyTimesDateMapValues[chargeMoneyTimesDateMapI];
							
							IntIntMap chargeMoneyTimesDateMapOther=(IntIntMap)_otherMapT.get((long)chargeMoneyTimesDateMapK);
							
							if(chargeMoneyTimesDateMapOther!=null)
							{
								if(chargeMoneyTimesDateMapV==null)
									return false;
								else
								{
									// Inner maps of different sizes end the comparison at once,
									// without looking at their entries.
									if(chargeMoneyTimesDateMapV.size()!=chargeMoneyTimesDateMapOther.size())
									{
										return false;	
									}
									else
									{
										IntIntMap chargeMoneyTimesDateMapVOther=chargeMoneyTimesDateMapOther;
										
										if(!chargeMoneyTimesDateMapV.isEmpty())
										{
											int chargeMoneyTimesDateMapVFreeVal=chargeMoneyTimesDateMapV.getFreeValue();
											int[] chargeMoneyTimesDateMapVKeys=chargeMoneyTimesDateMapV.getKeys();
											int[] chargeMoneyTimesDateMapVValues=chargeMoneyTimesDateMapV.getValues();
											
											for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVKeys.Length-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
											{
												int chargeMoneyTimesDateMapVK=chargeMoneyTimesDateMapVKeys[chargeMoneyTimesDateMapVI];
												
												if(chargeMoneyTimesDateMapVK!=chargeMoneyTimesDateMapVFreeVal)
												{
													int chargeMoneyTimesDateMapVV;
													chargeMoneyTimesDateMapVV=(int) chargeMoneyTimesDateMapVValues[chargeMoneyTimesDateMapVI];
													
													int chargeMoneyTimesDateMapVVOther;
													chargeMoneyTimesDateMapVVOther=(int) chargeMoneyTimesDateMapVOther.get((int)chargeMoneyTimesDateMapVK);
													
													// As for the date map, both the value and contains
													// are checked, so a missing inner key cannot pass
													// through a matching default.
													if(chargeMoneyTimesDateMapVV!=chargeMoneyTimesDateMapVVOther || !chargeMoneyTimesDateMapVOther.contains((int)chargeMoneyTimesDateMapVK))
													{
														return false;
													}
												}
											}
										}
									}
								}
							}
							else if(chargeMoneyTimesDateMapV!=null)
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(this.chargeMoneyTimesDateMap!=null)
		{
			return false;
		}
		if(this.latestChargeNum!=mData.latestChargeNum)
			return false;
		
		if(this.firstChargeTime!=mData.firstChargeTime)
			return false;
		
		// Lists are compared position by position, so order matters: [1,2] and [2,1] are not equal
		// even though they hold the same values.
		if(mData.chargeList!=null)
		{
			if(this.chargeList==null)
				return false;
			
			if(this.chargeList.size()!=mData.chargeList.size())
				return false;
			else
			{
				IntList _otherMapT=mData.chargeList;
				
				// The index runs down from the last element, and finding a difference anywhere
				// returns false.
				for(int chargeListI=_otherMapT.size()-1;chargeListI >= 0;--chargeListI)
				{
					int chargeListV=(int)this.chargeList.get(chargeListI);
					int chargeListOther=(int)_otherMapT.get(chargeListI);
					
					if(chargeListV!=chargeListOther)
					{
						return false;
					}
				}
			}
		}
		else if(this.chargeList!=null)
		{
			return false;
		}
		if(this.maxChargeInterval!=mData.maxChargeInterval)
			return false;
		
		// Reached only when all twenty-one fields matched.
		return true;
	}
	
	/// <summary>
	/// Builds a readable dump into writer.sb, one tab-indented "name:value" line per field, in the
	/// wire order. Collections print a type tag and their count in parentheses, then one line per
	/// entry between braces; a null collection prints "=null" after its tag. Sets and maps list
	/// entries from their last slot down, so the printed order follows internal slots and not
	/// insertion order.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("accCharge");
		writer.sb.Append(':');
		writer.sb.Append(this.accCharge);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("latestChargeTime");
		writer.sb.Append(':');
		writer.sb.Append(this.latestChargeTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chargeActivity");
		writer.sb.Append(':');
		writer.sb.Append(this.chargeActivity);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chargeTimes");
		writer.sb.Append(':');
		// The tag is printed before the null check, so a null set comes out as
		// "chargeTimes:Set<int>=null".
		writer.sb.Append("Set<int>");
		if(this.chargeTimes!=null)
		{
			writer.sb.Append('(');writer.sb.Append(this.chargeTimes.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.chargeTimes.isEmpty())
			{
				int chargeTimesFreeVal=this.chargeTimes.getFreeValue();
				int[] chargeInfosKeys=this.chargeTimes.getKeys();
				
				for(int chargeTimesI=chargeInfosKeys.Length-1;chargeTimesI >= 0;--chargeTimesI)
				{
					int chargeTimesK=chargeInfosKeys[chargeTimesI];
					
					// Free slots are not printed, so the entry lines match the count shown in
					// parentheses.
					if(chargeTimesK!=chargeTimesFreeVal)
					{
						writer.writeTabs();
						{
							int chargeTimesV=chargeTimesK;
							{
								writer.sb.Append(chargeTimesV);
							}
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
		writer.sb.Append("totalChargeTimes");
		writer.sb.Append(':');
		writer.sb.Append(this.totalChargeTimes);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isBuyGrowth");
		writer.sb.Append(':');
		writer.sb.Append(this.isBuyGrowth);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("growthReward");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(this.growthReward!=null)
		{
			writer.sb.Append('(');writer.sb.Append(this.growthReward.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.growthReward.isEmpty())
			{
				int growthRewardFreeVal=this.growthReward.getFreeValue();
				int[] chargeInfosKeys=this.growthReward.getKeys();
				
				for(int growthRewardI=chargeInfosKeys.Length-1;growthRewardI >= 0;--growthRewardI)
				{
					int growthRewardK=chargeInfosKeys[growthRewardI];
					
					if(growthRewardK!=growthRewardFreeVal)
					{
						writer.writeTabs();
						{
							int growthRewardV=growthRewardK;
							{
								writer.sb.Append(growthRewardV);
							}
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
		writer.sb.Append("chargeType");
		writer.sb.Append(':');
		writer.sb.Append(this.chargeType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("adLayerAccCharge");
		writer.sb.Append(':');
		writer.sb.Append(this.adLayerAccCharge);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chargeInfos");
		writer.sb.Append(':');
		// Map entries print as key, a colon, then the nested record's own dump, or
		// "ChargeInfoData=null" when the value is missing.
		writer.sb.Append("Map<string,ChargeInfoData>");
		if(this.chargeInfos!=null)
		{
			writer.sb.Append('(');writer.sb.Append(this.chargeInfos.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.chargeInfos.isEmpty())
			{
				string[] chargeInfosKeys=this.chargeInfos.getKeys();
				ChargeInfoData[] chargeInfosValues=this.chargeInfos.getValues();
				
				for(int chargeInfosI=chargeInfosKeys.Length-1;chargeInfosI >= 0;--chargeInfosI)
				{
					string chargeInfosK=chargeInfosKeys[chargeInfosI];
					
					if(chargeInfosK!=null)
					{
						ChargeInfoData chargeInfosV=chargeInfosValues[chargeInfosI];
						
						writer.writeTabs();
						writer.sb.Append(chargeInfosK);
						writer.sb.Append(':');
						if(chargeInfosV!=null)
						{
							// The nested record writes itself into the same writer, so its lines
							// pick up the writer's current indentation.
							chargeInfosV.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ChargeInfoData=null");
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
		writer.sb.Append("chargeDateMap");
		writer.sb.Append(':');
		// Date entries print as the raw long key, a colon and the float value.
		writer.sb.Append("Map<long,float>");
		if(this.chargeDateMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(this.chargeDateMap.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.chargeDateMap.isEmpty())
			{
				long chargeDateMapFreeVal=this.chargeDateMap.getFreeValue();
				long[] chargeDateMapKeys=this.chargeDateMap.getKeys();
				float[] chargeDateMapValues=this.chargeDateMap.getValues();
				
				for(int chargeDateMapI=chargeDateMapKeys.Length-1;chargeDateMapI >= 0;--chargeDateMapI)
				{
					long chargeDateMapK=chargeDateMapKeys[chargeDateMapI];
					
					if(chargeDateMapK!=chargeDateMapFreeVal)
					{
						float chargeDateMapV=chargeDateMapValues[chargeDateMapI];
						writer.writeTabs();
						writer.sb.Append(chargeDateMapK);
						writer.sb.Append(':');
						writer.sb.Append(chargeDateMapV);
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
		writer.sb.Append("refundInfo");
		writer.sb.Append(':');
		// Refund entries follow the chargeInfos layout, with "ChargeRefundData=null" for a missing
		// value.
		writer.sb.Append("Map<string,ChargeRefundData>");
		if(this.refundInfo!=null)
		{
			writer.sb.Append('(');writer.sb.Append(this.refundInfo.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.refundInfo.isEmpty())
			{
				string[] refundInfoKeys=this.refundInfo.getKeys();
				ChargeRefundData[] refundInfoValues=this.refundInfo.getValues();
				
				for(int refundInfoI=refundInfoKeys.Length-1;refundInfoI >= 0;--refundInfoI)
				{
					string refundInfoK=refundInfoKeys[refundInfoI];
					
					if(refundInfoK!=null)
					{
						ChargeRefundData refundInfoV=refundInfoValues[refundInfoI];
						
						writer.writeTabs();
						writer.sb.Append(refundInfoK);
						writer.sb.Append(':');
						if(refundInfoV!=null)
						{
							refundInfoV.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ChargeRefundData=null");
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
		writer.sb.Append("deductCoin");
		writer.sb.Append(':');
		writer.sb.Append(this.deductCoin);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("adLayerMaxCharge");
		writer.sb.Append(':');
		writer.sb.Append(this.adLayerMaxCharge);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("doubleRechargeActivityBuy");
		writer.sb.Append(':');
		writer.sb.Append(this.doubleRechargeActivityBuy);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalMaxCharge");
		writer.sb.Append(':');
		writer.sb.Append(this.totalMaxCharge);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chargeMoneyTimesDateMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<long,IntIntMap>");
		if(this.chargeMoneyTimesDateMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(this.chargeMoneyTimesDateMap.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.chargeMoneyTimesDateMap.isEmpty())
			{
				long chargeMoneyTimesDateMapFreeVal=this.chargeMoneyTimesDateMap.getFreeValue();
				long[] chargeMoneyTimesDateMapKeys=this.chargeMoneyTimesDateMap.getKeys();
				IntIntMap[] chargeMoneyTimesDateMapValues=this.chargeMoneyTimesDateMap.getValues();
				
				for(int chargeMoneyTimesDateMapI=chargeMoneyTimesDateMapKeys.Length-1;chargeMoneyTimesDateMapI >= 0;--chargeMoneyTimesDateMapI)
				{
					long chargeMoneyTimesDateMapK=chargeMoneyTimesDateMapKeys[chargeMoneyTimesDateMapI];
					
					if(chargeMoneyTimesDateMapK!=chargeMoneyTimesDateMapFreeVal)
					{
						IntIntMap chargeMoneyTimesDateMapV=chargeMoneyTimesDateMapValues[chargeMoneyTimesDateMapI];
						writer.writeTabs();
						writer.sb.Append(chargeMoneyTimesDateMapK);
						
						writer.sb.Append(':');
						// Each inner map prints its own tag, count and braces, one level deeper
						// than the outer map.
						writer.sb.Append("Map<int,int>");
						
						if(chargeMoneyTimesDateMapV!=null)
						{
							writer.sb.Append('(');writer.sb.Append(chargeMoneyTimesDateMapV.size());writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							if(!chargeMoneyTimesDateMapV.isEmpty())
							{
								int chargeMoneyTimesDateMapVFreeVal=chargeMoneyTimesDateMapV.getFreeValue();
								int[] chargeMoneyTimesDateMapVKeys=chargeMoneyTimesDateMapV.getKeys();
								int[] chargeMoneyTimesDateMapVValues=chargeMoneyTimesDateMapV.getValues();
								
								for(int chargeMoneyTimesDateMapVI=chargeMoneyTimesDateMapVKeys.Length-1;chargeMoneyTimesDateMapVI >= 0;--chargeMoneyTimesDateMapVI)
								{
									int chargeMoneyTimesDateMapVK=chargeMoneyTimesDateMapVKeys[chargeMoneyTimesDateMapVI];
									
									if(chargeMoneyTimesDateMapVK!=chargeMoneyTimesDateMapVFreeVal)
									{
										int chargeMoneyTimesDateMapVV=chargeMoneyTimesDateMapVValues[chargeMoneyTimesDateMapVI];
										writer.writeTabs();
										writer.sb.Append(chargeMoneyTimesDateMapVK);
										writer.sb.Append(':');
										writer.sb.Append(chargeMoneyTimesDateMapVV);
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
		writer.sb.Append("latestChargeNum");
		writer.sb.Append(':');
		writer.sb.Append(this.latestChargeNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("firstChargeTime");
		writer.sb.Append(':');
		writer.sb.Append(this.firstChargeTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chargeList");
		writer.sb.Append(':');
		// List lines print the index then the value, so [7, 3] shows as "0:7" and "1:3".
		writer.sb.Append("List<int>");
		if(this.chargeList!=null)
		{
			IntList lT=this.chargeList;
			int lL=lT.size();
			writer.sb.Append('(');writer.sb.Append(lL);writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Iterates with size() and get(i), so only stored elements are printed.
			for(int i=0;i<lL;++i)
			{
				int v=lT.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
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
		writer.sb.Append("maxChargeInterval");
		writer.sb.Append(':');
		writer.sb.Append(this.maxChargeInterval);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives every collection field an empty instance, so a fresh record can be written right away
	/// without hitting nullObjError. The scalar fields are not touched and keep whatever values
	/// they already hold.
	/// </summary>
	public override void initDefault()
	{
		this.chargeTimes = new IntSet();
		this.growthReward = new IntSet();
		// An empty map is not null, so it writes as a length of zero and compares equal to another
		// empty map.
		this.chargeInfos = new SMap<string,ChargeInfoData>();
		this.chargeDateMap = new LongObjectMap<float>();
		this.refundInfo = new SMap<string,ChargeRefundData>();
		this.chargeMoneyTimesDateMap = new LongObjectMap<IntIntMap>();
		this.chargeList = new IntList();
	}
	
	/// <summary>
	/// Resets the record so a pooled instance carries nothing over: each scalar goes back to zero
	/// or false and each collection field is set to null, not cleared. Setting the fields to null
	/// drops this record's references, so collections shared through toShadowCopy stay intact for
	/// their other holders. A released record has to go through initDefault, a read or a copy
	/// before it is written, or every collection will hit nullObjError.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.accCharge=(float)0f;
		this.latestChargeTime=(long)0L;
		this.chargeActivity=(bool)false;
		// Null, not clear(): clearing would also empty a set that another record still shares
		// after a shallow copy.
		this.chargeTimes=null;
		this.totalChargeTimes=(int)0;
		this.isBuyGrowth=(bool)false;
		this.growthReward=null;
		this.chargeType=(int)0;
		this.adLayerAccCharge=(float)0f;
		this.chargeInfos=null;
		this.chargeDateMap=null;
		this.refundInfo=null;
		this.deductCoin=(long)0L;
		this.adLayerMaxCharge=(float)0f;
		this.doubleRechargeActivityBuy=(bool)false;
		this.totalMaxCharge=(float)0f;
		this.chargeMoneyTimesDateMap=null;
		this.latestChargeNum=(float)0f;
		this.firstChargeTime=(long)0L;
		this.chargeList=null;
		// maxChargeInterval is reset last, matching the field order used everywhere else.
		this.maxChargeInterval=(long)0L;
	}
}
