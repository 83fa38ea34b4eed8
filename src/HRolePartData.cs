/*
 * Holds one player's role data and implements the engine's data hooks for it: level and loop
 * progress, skin maps, currency and buff counters, device and attribution strings, and per-day
 * level statistics. Four serializers (simple and full, read and write) move every field through a
 * byte stream in one fixed order, and all four must keep that order identical. The full form also
 * wraps the fields between startReadObj/startWriteObj and their matching end calls, and it accepts
 * nested records written as a base type. toShadowCopy shares references with the source, while
 * toCopy rebuilds collections and clones nested records. toDataEquals compares field by field,
 * toWriteDataString prints a tabbed debug dump, initDefault supplies empty collections, and
 * toRelease nulls the collections and zeroes the rest.
 */
using System;
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 角色热更部分
/// </summary>
public class HRolePartData:RolePartData
{
	/// <summary>
	/// Constant type tag. The constructor copies it into the inherited _dataID, so every instance
	/// made with new carries this value before any field is read or copied.
	/// </summary>
	public const int dataID=13124;

	/// <summary>
	/// 玩家等级等级
	/// </summary>
	public int levelLevel;

	/// <summary>
	/// 曾经是否通过最高关卡
	/// </summary>
	public bool passMaxLevel;

	/// <summary>
	/// 所有角色皮肤
	/// </summary>
	public IntObjectMap<IntObjectMap<RoleSkinData>> roleSkinListMap;

	/// <summary>
	/// 通关后选择的皮肤 key-part part-skinID
	/// </summary>
	public IntIntMap selectRoleSkinMap;

	/// <summary>
	/// 修改名字次数
	/// </summary>
	public int changeNameTimes;

	/// <summary>
	/// 平台头像
	/// </summary>
	public string platformAvatar;

	/// <summary>
	/// 现在胜利的局数
	/// </summary>
	public int nowLastWinTimes;

	/// <summary>
	/// 获得指定货币道具的次数
	/// </summary>
	public int[] costCurrenciesTimes;

	/// <summary>
	/// 物品跟buff的映射
	/// </summary>
	public IntLongMap itemBuffDic;

	/// <summary>
	/// 机型
	/// </summary>
	public int deviceType;

	/// <summary>
	/// 新手引导ID
	/// </summary>
	public int tutorialID;

	/// <summary>
	/// 是否跨天
	/// </summary>
	public bool isNewDay;

	/// <summary>
	/// 1任务的皮肤
	/// </summary>
	public IntObjectMap<IntObjectMap<RoleSkinData>> oneQuestSkinList;

	/// <summary>
	/// 打造道具buff角标映射
	/// </summary>
	public IntIntMap currencyBuffDic;

	/// <summary>
	/// 分享次数类型:次数（1:炸弹入库装备位，2：3选1入库装备位增加，3：抽卡增加次数）
	/// </summary>
	public IntIntMap shareTimes;

	/// <summary>
	/// idfv
	/// </summary>
	public string idfv;

	/// <summary>
	/// 点击是哪个渠道
	/// </summary>
	public string adCampaign;

	/// <summary>
	/// 手机型号
	/// </summary>
	public string deviceModel;

	/// <summary>
	/// 是否是第一次通关
	/// </summary>
	public bool isFirstPass;

	/// <summary>
	/// 广告id
	/// </summary>
	public string advertiseId;

	/// <summary>
	/// 彩虹每日触发次数
	/// </summary>
	public int rainbowDailyTriggerTimes;

	/// <summary>
	/// 点击来源
	/// </summary>
	public string mediaSource;

	/// <summary>
	/// fb是否绑定奖励
	/// </summary>
	public bool fbLinkRewarded;

	/// <summary>
	/// 活跃总数
	/// </summary>
	public int dailyRateActiveCount;

	/// <summary>
	/// AB测试组
	/// </summary>
	public int abnTest;

	/// <summary>
	/// The initializer of 1 applies only to a freshly constructed instance. toRelease sets the
	/// field to 0, and every read or copy overwrites it from the stream or from the source object.
	/// </summary>
	public int curEnterLevelLevel = 1;

	/// <summary>
	/// 物品缓存(一个时刻同一itemID只能影响一次)
	/// </summary>
	public IntSet itemBuffCache;

	/// <summary>
	/// firebase设备的token
	/// </summary>
	public string firebaseToken;

	/// <summary>
	/// Buff优惠倒计时记录
	/// </summary>
	public IntObjectMap<SList<BuffDiscountOneData>> buffDiscountMap;

	/// <summary>
	/// 进入好评率
	/// </summary>
	public int enterRate;

	/// <summary>
	/// 推送标签
	/// </summary>
	public IntSet pushTopics;

	/// <summary>
	/// 语言类型
	/// </summary>
	public int lanType;

	/// <summary>
	/// 现在失败的局数
	/// </summary>
	public int nowLastLoseTimes;

	/// <summary>
	/// 国家类型
	/// </summary>
	public int countryType = 3;

	/// <summary>
	/// apple刷一次登录用的token
	/// </summary>
	public string appleRefreshToken;

	/// <summary>
	/// 签名
	/// </summary>
	public string signature;

	/// <summary>
	/// 小循环关卡开始
	/// </summary>
	public int loopLevelStart;

	/// <summary>
	/// 小循环关卡结束
	/// </summary>
	public int loopLevelEnd;

	/// <summary>
	/// 小循环当前位置
	/// </summary>
	public int loopLevelIndex;

	/// <summary>
	/// 是否是测试号
	/// </summary>
	public bool isTest;

	/// <summary>
	/// #不云端存储
	/// 进入关卡数记录
	/// </summary>
	public IntList enterRateList;

	/// <summary>
	/// 当天失败的关卡数
	/// </summary>
	public int todayFailLevelNum;

	/// <summary>
	/// 当天未失败的关卡数
	/// </summary>
	public int todayPassLevelNum;

	/// <summary>
	/// 当天货币消耗
	/// </summary>
	public long[] todayCostCurrencies;

	/// <summary>
	/// 登录后进入关卡个数
	/// </summary>
	public int enterLevelNum;

	/// <summary>
	/// 当天通关等级
	/// </summary>
	public IntList passLevelNumList;

	/// <summary>
	/// 新的AB组
	/// </summary>
	public int newAbnTest;

	/// <summary>
	/// 关卡结果记录 1通关，0失败，-1弃权
	/// </summary>
	public IntList levelResultList;

	/// <summary>
	/// Only stamps the type tag. Nothing in this constructor allocates the collection fields; that
	/// is the job of initDefault, of the readers, or of toCopy.
	/// </summary>
	public HRolePartData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The base class's fields come first in the stream, so this call must stay ahead of the
		// first own field. toWriteBytesSimple calls its base at the same point, which keeps both
		// sides aligned.
		base.toReadBytesSimple(stream);

		// From here on, fields are read in exactly the order toWriteBytesSimple writes them. No
		// scalar carries a tag or a length, so moving, adding or dropping a field on only one side
		// shifts every later value and corrupts the rest of the read.
		levelLevel=stream.readInt();

		passMaxLevel=stream.readBoolean();

		{
			// Outer count of the two-level skin map. It is followed by that many entries, each
			// made of an int key, an inner count, and that many pairs of int key and RoleSkinData
			// record.
			int _len=stream.readLen();

			// An existing map is cleared and refilled rather than replaced. Any other holder of
			// the same object, such as an instance that took it through toShadowCopy, therefore
			// sees the newly read contents as well.
			if(roleSkinListMap!=null)
			{
				roleSkinListMap.clear();
				roleSkinListMap.ensureCapacity(_len);
			}
			else
			{
				roleSkinListMap=new IntObjectMap<IntObjectMap<RoleSkinData>>(_len);
			}
			var map=roleSkinListMap;
			
			// The countdown only repeats the body _len times; _i is never used as an index, and
			// entry order does not matter for a keyed map. A count of zero skips the loop and
			// leaves the cleared map empty.
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				IntObjectMap<RoleSkinData> v;
				
				k=stream.readInt();
				
				{
					int _len2=stream.readLen();

					// Inner maps are always freshly allocated, never reused, and sized to the
					// inner count read just before.
					v=new IntObjectMap<RoleSkinData>(_len2);

					var map2=v;
					
					for(int _i2=_len2-1;_i2>=0;--_i2)
					{
						int k2;
						RoleSkinData v2;
						
						k2=stream.readInt();
						// The simple form does no type test of its own here. The C# cast throws
						// InvalidCastException if the stream yields a record that is not a
						// RoleSkinData.
						v2=(RoleSkinData)stream.readDataSimpleNotNull();
						map2.put(k2,v2);
					}
				}
				
				map.put(k,v);
			}
		}

		{
			// A flat int-to-int map: a count, then that many key and value ints in alternation. It
			// uses the same reuse rule as the skin map.
			int _len=stream.readLen();

			if(selectRoleSkinMap!=null)
			{
				selectRoleSkinMap.clear();
				selectRoleSkinMap.ensureCapacity(_len);
			}
			else
			{
				selectRoleSkinMap=new IntIntMap(_len);
			}
			var map=selectRoleSkinMap;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				int v;
				
				k=stream.readInt();
				v=stream.readInt();
				map.put(k,v);
			}
		}

		changeNameTimes=stream.readInt();

		// Strings are read with readUTF, the counterpart of writeUTF in both writers.
		platformAvatar=stream.readUTF();

		nowLastWinTimes=stream.readInt();

		{
			// Arrays carry their length first, then that many ints. The writers emit them from
			// index 0 upward and this loop fills from index 0 upward, so element order survives a
			// round trip.
			int _len=stream.readLen();
			
			// The array is reallocated only when its length differs. An existing length of 4 with
			// a stream length of 4 is overwritten in place; a stream length of 5 allocates a new
			// int[5]. Code holding the old array sees in-place updates but never a replacement.
			if(costCurrenciesTimes==null || costCurrenciesTimes.Length!=_len)
			{
				costCurrenciesTimes=new int[_len];
			}
			
			var values=costCurrenciesTimes;
			
			for(int _i=0;_i<_len;++_i)
			{
				int v;
				v=stream.readInt();
				values[_i]=v;
			}
		}

		{
			// Keys are ints and values are longs here, so each entry is read with readInt then
			// readLong. Swapping the two calls would misalign every later field.
			int _len=stream.readLen();

			if(itemBuffDic!=null)
			{
				itemBuffDic.clear();
				itemBuffDic.ensureCapacity(_len);
			}
			else
			{
				itemBuffDic=new IntLongMap(_len);
			}
			var map=itemBuffDic;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				long v;
				
				k=stream.readInt();
				v=stream.readLong();
				map.put(k,v);
			}
		}

		deviceType=stream.readInt();

		tutorialID=stream.readInt();

		isNewDay=stream.readBoolean();

		{
			// Same two-level shape and wire layout as roleSkinListMap, read with the same rule:
			// reuse the outer map, allocate each inner map.
			int _len=stream.readLen();

			if(oneQuestSkinList!=null)
			{
				oneQuestSkinList.clear();
				oneQuestSkinList.ensureCapacity(_len);
			}
			else
			{
				oneQuestSkinList=new IntObjectMap<IntObjectMap<RoleSkinData>>(_len);
			}
			var map=oneQuestSkinList;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				IntObjectMap<RoleSkinData> v;
				
				k=stream.readInt();
				
				{
					int _len2=stream.readLen();

					v=new IntObjectMap<RoleSkinData>(_len2);

					var map2=v;
					
					for(int _i2=_len2-1;_i2>=0;--_i2)
					{
						int k2;
						RoleSkinData v2;
						
						k2=stream.readInt();
						v2=(RoleSkinData)stream.readDataSimpleNotNull();
						map2.put(k2,v2);
					}
				}
				
				map.put(k,v);
			}
		}

		{
			// Another flat int-to-int map, read exactly like selectRoleSkinMap.
			int _len=stream.readLen();

			if(currencyBuffDic!=null)
			{
				currencyBuffDic.clear();
				currencyBuffDic.ensureCapacity(_len);
			}
			else
			{
				currencyBuffDic=new IntIntMap(_len);
			}
			var map=currencyBuffDic;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				int v;
				
				k=stream.readInt();
				v=stream.readInt();
				map.put(k,v);
			}
		}

		{
			// Read like the other int-to-int maps. The writers emit entries in backing-slot order,
			// not sorted by key, so readers must not rely on any key order.
			int _len=stream.readLen();

			if(shareTimes!=null)
			{
				shareTimes.clear();
				shareTimes.ensureCapacity(_len);
			}
			else
			{
				shareTimes=new IntIntMap(_len);
			}
			var map=shareTimes;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				int v;
				
				k=stream.readInt();
				v=stream.readInt();
				map.put(k,v);
			}
		}

		// Stream order here is idfv, deviceModel, adCampaign, which is not the order in which the
		// fields are declared. When editing, follow the writer, not the field list.
		idfv=stream.readUTF();

		deviceModel=stream.readUTF();

		adCampaign=stream.readUTF();

		isFirstPass=stream.readBoolean();

		advertiseId=stream.readUTF();

		rainbowDailyTriggerTimes=stream.readInt();

		mediaSource=stream.readUTF();

		fbLinkRewarded=stream.readBoolean();

		dailyRateActiveCount=stream.readInt();

		abnTest=stream.readInt();

		// The stream value replaces the initializer on every read, so the 1 only matters for
		// instances that are never read or copied.
		curEnterLevelLevel=stream.readInt();

		{
			// A set of ints travels as a count followed by that many ints, with no values
			// attached. A missing set is created without a capacity hint, while an existing one is
			// cleared and grown to the count.
			int _len=stream.readLen();

			if(itemBuffCache!=null)
			{
				itemBuffCache.clear();
				itemBuffCache.ensureCapacity(_len);
			}
			else
			{
				itemBuffCache=new IntSet();
			}
			var set=itemBuffCache;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				set.add(v);
			}
		}

		firebaseToken=stream.readUTF();

		{
			// Map from an int key to a list of BuffDiscountOneData records. Each entry is the key,
			// the list's count, and that many records.
			int _len=stream.readLen();

			if(buffDiscountMap!=null)
			{
				buffDiscountMap.clear();
				buffDiscountMap.ensureCapacity(_len);
			}
			else
			{
				buffDiscountMap=new IntObjectMap<SList<BuffDiscountOneData>>(_len);
			}
			var map=buffDiscountMap;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				SList<BuffDiscountOneData> v;
				
				k=stream.readInt();
				
				{
					int _len2=stream.readLen();

					// Each list is allocated fresh; unlike the outer map, it is never reused.
					v=new SList<BuffDiscountOneData>();

					var list2=v;

					for(int _i2=_len2-1;_i2>=0;--_i2)
					{
						BuffDiscountOneData v2;
						
						v2=(BuffDiscountOneData)stream.readDataSimpleNotNull();
						// add appends, so the list keeps the order in which the records were
						// written, even though the loop counter runs down.
						list2.add(v2);
					}
				}
				
				map.put(k,v);
			}
		}

		enterRate=stream.readInt();

		{
			int _len=stream.readLen();

			// Same set layout as itemBuffCache: a count, then the member ints.
			if(pushTopics!=null)
			{
				pushTopics.clear();
				pushTopics.ensureCapacity(_len);
			}
			else
			{
				pushTopics=new IntSet();
			}
			var set=pushTopics;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				set.add(v);
			}
		}

		lanType=stream.readInt();

		nowLastLoseTimes=stream.readInt();

		// Overwrites the field initializer of 3 on every read.
		countryType=stream.readInt();

		appleRefreshToken=stream.readUTF();

		signature=stream.readUTF();

		loopLevelStart=stream.readInt();

		loopLevelEnd=stream.readInt();

		loopLevelIndex=stream.readInt();

		isTest=stream.readBoolean();

		{
			// Lists are rebuilt by appending. With a stream length of 3 and values 10, 20, 30, the
			// loop runs _i=2,1,0, but each readInt takes the next value in the stream, giving [10,
			// 20, 30].
			int _len=stream.readLen();

			if(enterRateList!=null)
			{
				enterRateList.clear();
				enterRateList.ensureCapacity(_len);
			}
			else
			{
				enterRateList=new IntList();
			}
			var list=enterRateList;

			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				list.add(v);
			}
		}

		todayFailLevelNum=stream.readInt();

		todayPassLevelNum=stream.readInt();

		{
			// Uses the same length-checked reuse as costCurrenciesTimes, but the elements are
			// longs, so readLong is used. Passing an int reader here would misread every later
			// field.
			int _len=stream.readLen();
			
			if(todayCostCurrencies==null || todayCostCurrencies.Length!=_len)
			{
				todayCostCurrencies=new long[_len];
			}
			
			var values=todayCostCurrencies;
			
			for(int _i=0;_i<_len;++_i)
			{
				long v;
				v=stream.readLong();
				values[_i]=v;
			}
		}

		enterLevelNum=stream.readInt();

		{
			// Appended in stream order like enterRateList; a length of zero leaves the list
			// cleared and empty.
			int _len=stream.readLen();

			if(passLevelNumList!=null)
			{
				passLevelNumList.clear();
				passLevelNumList.ensureCapacity(_len);
			}
			else
			{
				passLevelNumList=new IntList();
			}
			var list=passLevelNumList;

			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				list.add(v);
			}
		}

		newAbnTest=stream.readInt();

		{
			// Last field of the simple layout. A new field must sit at the same position here and
			// in toWriteBytesSimple; adding it after this block on both sides keeps every earlier
			// offset unchanged.
			int _len=stream.readLen();

			if(levelResultList!=null)
			{
				levelResultList.clear();
				levelResultList.ensureCapacity(_len);
			}
			else
			{
				levelResultList=new IntList();
			}
			var list=levelResultList;

			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				list.add(v);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Base fields are written first, mirroring toReadBytesSimple.
		base.toWriteBytesSimple(stream);

		stream.writeInt(levelLevel);

		stream.writeBoolean(passMaxLevel);

		// The written count is size(), and the loop below emits one entry per occupied slot, so
		// the reader's count matches the entries that follow it.
		if(roleSkinListMap!=null)
		{
			stream.writeLen(roleSkinListMap.size());
			
			if(!roleSkinListMap.isEmpty())
			{
				// getKeys() returns the backing key array, in which unused slots hold the free
				// value, and those slots are skipped. For example, backing keys [7, free, 3, free]
				// with a size of 2 write count 2, then entry 3, then entry 7, because the scan
				// starts at the last slot.
				int _freeVal=roleSkinListMap.getFreeValue();
				int[] keys=roleSkinListMap.getKeys();
				IntObjectMap<RoleSkinData>[] values=roleSkinListMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k2=keys[_i];
					
					if(k2!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v2=values[_i];
						
						// The key goes out before the inner map's null check, followed by the
						// inner count and its key/record pairs.
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeLen(v2.size());
							
							if(!v2.isEmpty())
							{
								int _freeVal2=v2.getFreeValue();
								int[] keys2=v2.getKeys();
								RoleSkinData[] values2=v2.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k22=keys2[_i2];
									
									if(k22!=_freeVal2)
									{
										RoleSkinData v22=values2[_i2];
										stream.writeInt(k22);
										if(v22!=null)
										{
											stream.writeDataSimpleNotNull(v22);
										}
										else
										{
											// nullObjError receives a name tag: the bare field
											// name for a null outer map, the suffix V for a null
											// inner map, and VV for a null record inside it.
											nullObjError("roleSkinListMapVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("roleSkinListMapV");
						}
					}
				}
			}
		}
		else
		{
			// A null outer map is reported under the field's own name.
			nullObjError("roleSkinListMap");
		}

		// Flat int maps are written as a count, then key and value pairs, skipping free slots in
		// the same way as the skin map.
		if(selectRoleSkinMap!=null)
		{
			stream.writeLen(selectRoleSkinMap.size());
			
			if(!selectRoleSkinMap.isEmpty())
			{
				int _freeVal=selectRoleSkinMap.getFreeValue();
				int[] keys=selectRoleSkinMap.getKeys();
				int[] values=selectRoleSkinMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("selectRoleSkinMap");
		}

		stream.writeInt(changeNameTimes);

		stream.writeUTF(platformAvatar);

		stream.writeInt(nowLastWinTimes);

		// The length goes out first and the elements follow from index 0 upward, so the reader can
		// allocate or reuse an array of exactly that length.
		if(costCurrenciesTimes!=null)
		{
			int[] values=costCurrenciesTimes;
			int _len=values.Length;
			stream.writeLen(_len);
			
			for(int _i=0,_count=values.Length;_i<_count;++_i)
			{
				int v=values[_i];
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("costCurrenciesTimes");
		}

		// Each entry is an int key followed by a long value, which the readers take back as
		// readInt then readLong in the same order.
		if(itemBuffDic!=null)
		{
			stream.writeLen(itemBuffDic.size());
			
			if(!itemBuffDic.isEmpty())
			{
				int _freeVal=itemBuffDic.getFreeValue();
				int[] keys=itemBuffDic.getKeys();
				long[] values=itemBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						long v=values[_i];
						stream.writeInt(k);
						stream.writeLong(v);
					}
				}
			}
		}
		else
		{
			nullObjError("itemBuffDic");
		}

		stream.writeInt(deviceType);

		stream.writeInt(tutorialID);

		stream.writeBoolean(isNewDay);

		// Written exactly like roleSkinListMap; only the name tags handed to nullObjError differ.
		if(oneQuestSkinList!=null)
		{
			stream.writeLen(oneQuestSkinList.size());
			
			if(!oneQuestSkinList.isEmpty())
			{
				int _freeVal=oneQuestSkinList.getFreeValue();
				int[] keys=oneQuestSkinList.getKeys();
				IntObjectMap<RoleSkinData>[] values=oneQuestSkinList.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k2=keys[_i];
					
					if(k2!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v2=values[_i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeLen(v2.size());
							
							if(!v2.isEmpty())
							{
								int _freeVal2=v2.getFreeValue();
								int[] keys2=v2.getKeys();
								RoleSkinData[] values2=v2.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k22=keys2[_i2];
									
									if(k22!=_freeVal2)
									{
										RoleSkinData v22=values2[_i2];
										stream.writeInt(k22);
										if(v22!=null)
										{
											stream.writeDataSimpleNotNull(v22);
										}
										else
										{
											nullObjError("oneQuestSkinListVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("oneQuestSkinListV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("oneQuestSkinList");
		}

		if(currencyBuffDic!=null)
		{
			stream.writeLen(currencyBuffDic.size());
			
			if(!currencyBuffDic.isEmpty())
			{
				int _freeVal=currencyBuffDic.getFreeValue();
				int[] keys=currencyBuffDic.getKeys();
				int[] values=currencyBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("currencyBuffDic");
		}

		if(shareTimes!=null)
		{
			stream.writeLen(shareTimes.size());
			
			if(!shareTimes.isEmpty())
			{
				int _freeVal=shareTimes.getFreeValue();
				int[] keys=shareTimes.getKeys();
				int[] values=shareTimes.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("shareTimes");
		}

		// Keep deviceModel before adCampaign here; both readers expect this order.
		stream.writeUTF(idfv);

		stream.writeUTF(deviceModel);

		stream.writeUTF(adCampaign);

		stream.writeBoolean(isFirstPass);

		stream.writeUTF(advertiseId);

		stream.writeInt(rainbowDailyTriggerTimes);

		stream.writeUTF(mediaSource);

		stream.writeBoolean(fbLinkRewarded);

		stream.writeInt(dailyRateActiveCount);

		stream.writeInt(abnTest);

		stream.writeInt(curEnterLevelLevel);

		// Sets are written as a count, then only the occupied keys, scanned from the end of the
		// backing array and skipping the free value.
		if(itemBuffCache!=null)
		{
			stream.writeLen(itemBuffCache.size());
			
			if(!itemBuffCache.isEmpty())
			{
				int _freeVal=itemBuffCache.getFreeValue();
				int[] values=itemBuffCache.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("itemBuffCache");
		}

		stream.writeUTF(firebaseToken);

		// For each occupied key, this writes the key, then the list's count, then each record in
		// list order.
		if(buffDiscountMap!=null)
		{
			stream.writeLen(buffDiscountMap.size());
			
			if(!buffDiscountMap.isEmpty())
			{
				int _freeVal=buffDiscountMap.getFreeValue();
				int[] keys=buffDiscountMap.getKeys();
				SList<BuffDiscountOneData>[] values=buffDiscountMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k2=keys[_i];
					
					if(k2!=_freeVal)
					{
						SList<BuffDiscountOneData> v2=values[_i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeLen(v2.size());
							
							if(!v2.isEmpty())
							{
								BuffDiscountOneData[] values2=v2.getValues();
								
								// The scan runs from index 0 to length(), so only stored records
								// are written, and they go out in list order, which the readers
								// rebuild by appending.
								for(int _i2=0,_count2=v2.length();_i2<_count2;++_i2)
								{
									BuffDiscountOneData v22=values2[_i2];
									if(v22!=null)
									{
										stream.writeDataSimpleNotNull(v22);
									}
									else
									{
										nullObjError("buffDiscountMapVV");
									}
								}
							}
						}
						else
						{
							nullObjError("buffDiscountMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buffDiscountMap");
		}

		stream.writeInt(enterRate);

		// Written like itemBuffCache: a count, then the occupied members.
		if(pushTopics!=null)
		{
			stream.writeLen(pushTopics.size());
			
			if(!pushTopics.isEmpty())
			{
				int _freeVal=pushTopics.getFreeValue();
				int[] values=pushTopics.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("pushTopics");
		}

		stream.writeInt(lanType);

		stream.writeInt(nowLastLoseTimes);

		stream.writeInt(countryType);

		stream.writeUTF(appleRefreshToken);

		stream.writeUTF(signature);

		stream.writeInt(loopLevelStart);

		stream.writeInt(loopLevelEnd);

		stream.writeInt(loopLevelIndex);

		stream.writeBoolean(isTest);

		// Lists are written from index 0 upward and the readers append, so order survives a round
		// trip.
		if(enterRateList!=null)
		{
			stream.writeLen(enterRateList.size());
			
			if(!enterRateList.isEmpty())
			{
				int[] values=enterRateList.getValues();
				
				for(int _i=0,_count=enterRateList.length();_i<_count;++_i)
				{
					int v=values[_i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("enterRateList");
		}

		stream.writeInt(todayFailLevelNum);

		stream.writeInt(todayPassLevelNum);

		// long[] goes out as a length plus longs, matching readLong on both read paths.
		if(todayCostCurrencies!=null)
		{
			long[] values=todayCostCurrencies;
			int _len=values.Length;
			stream.writeLen(_len);
			
			for(int _i=0,_count=values.Length;_i<_count;++_i)
			{
				long v=values[_i];
				stream.writeLong(v);
			}
		}
		else
		{
			nullObjError("todayCostCurrencies");
		}

		stream.writeInt(enterLevelNum);

		if(passLevelNumList!=null)
		{
			stream.writeLen(passLevelNumList.size());
			
			if(!passLevelNumList.isEmpty())
			{
				int[] values=passLevelNumList.getValues();
				
				for(int _i=0,_count=passLevelNumList.length();_i<_count;++_i)
				{
					int v=values[_i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("passLevelNumList");
		}

		stream.writeInt(newAbnTest);

		// Final field of the simple layout. Nothing follows it, which matches the end of
		// toReadBytesSimple.
		if(levelResultList!=null)
		{
			stream.writeLen(levelResultList.size());
			
			if(!levelResultList.isEmpty())
			{
				int[] values=levelResultList.getValues();
				
				for(int _i=0,_count=levelResultList.length();_i<_count;++_i)
				{
					int v=values[_i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("levelResultList");
		}
	}

	/// <summary>
	/// 复制数据(毫无保留地)(ShadowCopy用)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Base fields are copied first. If the source is not an HRolePartData, the test below
		// returns silently, and only the base fields have been copied.
		base.toShadowCopy(data);
		
		if(!(data is HRolePartData))
			return;
		
		HRolePartData mData=(HRolePartData)data;
		
		// Value fields and strings are assigned directly.
		levelLevel=mData.levelLevel;

		passMaxLevel=mData.passMaxLevel;

		// Shadow copy assigns references. Afterwards both instances hold the same map object, so
		// an edit through either one, or a read into either one (which clears and refills in
		// place), changes what both see.
		roleSkinListMap=mData.roleSkinListMap;

		selectRoleSkinMap=mData.selectRoleSkinMap;

		changeNameTimes=mData.changeNameTimes;

		platformAvatar=mData.platformAvatar;

		nowLastWinTimes=mData.nowLastWinTimes;

		// Arrays are shared the same way. A read with an equal length overwrites the shared array
		// in place for both instances, while a read with a different length gives only the reading
		// instance a new array.
		costCurrenciesTimes=mData.costCurrenciesTimes;

		itemBuffDic=mData.itemBuffDic;

		deviceType=mData.deviceType;

		tutorialID=mData.tutorialID;

		isNewDay=mData.isNewDay;

		oneQuestSkinList=mData.oneQuestSkinList;

		currencyBuffDic=mData.currencyBuffDic;

		shareTimes=mData.shareTimes;

		idfv=mData.idfv;

		deviceModel=mData.deviceModel;

		adCampaign=mData.adCampaign;

		isFirstPass=mData.isFirstPass;

		advertiseId=mData.advertiseId;

		rainbowDailyTriggerTimes=mData.rainbowDailyTriggerTimes;

		mediaSource=mData.mediaSource;

		fbLinkRewarded=mData.fbLinkRewarded;

		dailyRateActiveCount=mData.dailyRateActiveCount;

		abnTest=mData.abnTest;

		curEnterLevelLevel=mData.curEnterLevelLevel;

		itemBuffCache=mData.itemBuffCache;

		firebaseToken=mData.firebaseToken;

		buffDiscountMap=mData.buffDiscountMap;

		enterRate=mData.enterRate;

		pushTopics=mData.pushTopics;

		lanType=mData.lanType;

		nowLastLoseTimes=mData.nowLastLoseTimes;

		countryType=mData.countryType;

		appleRefreshToken=mData.appleRefreshToken;

		signature=mData.signature;

		loopLevelStart=mData.loopLevelStart;

		loopLevelEnd=mData.loopLevelEnd;

		loopLevelIndex=mData.loopLevelIndex;

		isTest=mData.isTest;

		enterRateList=mData.enterRateList;

		todayFailLevelNum=mData.todayFailLevelNum;

		todayPassLevelNum=mData.todayPassLevelNum;

		todayCostCurrencies=mData.todayCostCurrencies;

		enterLevelNum=mData.enterLevelNum;

		passLevelNumList=mData.passLevelNumList;

		newAbnTest=mData.newAbnTest;

		levelResultList=mData.levelResultList;
	}

	/// <summary>
	/// 复制数据(ShadowCopy后再进行拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// Deep copy: scalars and strings are assigned, each collection is refilled entry by entry,
		// and each nested record is cloned, so the target gets its own record objects.
		base.toCopy(data);
		
		if(!(data is HRolePartData))
			return;
		
		HRolePartData mData=(HRolePartData)data;
		
		levelLevel=mData.levelLevel;

		passMaxLevel=mData.passMaxLevel;

		if(mData.roleSkinListMap!=null)
		{
			// An existing target map is cleared and refilled, sized to the source's count, rather
			// than replaced with a new object.
			if(roleSkinListMap!=null)
			{
				roleSkinListMap.clear();
				roleSkinListMap.ensureCapacity(mData.roleSkinListMap.size());
			}
			else
			{
				roleSkinListMap=new IntObjectMap<IntObjectMap<RoleSkinData>>(mData.roleSkinListMap.size());
			}
			var map=roleSkinListMap;
			
			if(!mData.roleSkinListMap.isEmpty())
			{
				int _freeVal=mData.roleSkinListMap.getFreeValue();
				int[] keys=mData.roleSkinListMap.getKeys();
				IntObjectMap<RoleSkinData>[] values=mData.roleSkinListMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v=values[_i];
						
						int key=k;
						IntObjectMap<RoleSkinData> value;
						
						if(v!=null)
						{
							// Each inner map is new and sized to the source inner map's count.
							value=new IntObjectMap<RoleSkinData>(v.size());
							
							var map2=value;
							
							if(!v.isEmpty())
							{
								int _freeVal2=v.getFreeValue();
								int[] keys2=v.getKeys();
								RoleSkinData[] values2=v.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k2=keys2[_i2];
									
									if(k2!=_freeVal2)
									{
										RoleSkinData v2=values2[_i2];
										
										int key2=k2;
										RoleSkinData value2;
										if(v2!=null)
										{
											// clone() gives the target its own RoleSkinData
											// instance, so later edits to the source's record do
											// not reach it.
											value2=(RoleSkinData)v2.clone();
										}
										else
										{
											// A null record in the source is reported with the UU
											// tag and stored as null, so the target keeps the same
											// set of keys.
											value2=null;
											nullObjError("roleSkinListMapUU");
										}
										map2.put(key2,value2);
									}
								}
							}
						}
						else
						{
							value=null;
							nullObjError("roleSkinListMapU");
						}
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			// A null source collection makes the target null too, after being reported. The same
			// rule applies to every collection field below.
			roleSkinListMap=null;
			nullObjError("roleSkinListMap");
		}

		// Flat int maps are copied pair by pair, skipping free slots in the source's backing
		// arrays.
		if(mData.selectRoleSkinMap!=null)
		{
			if(selectRoleSkinMap!=null)
			{
				selectRoleSkinMap.clear();
				selectRoleSkinMap.ensureCapacity(mData.selectRoleSkinMap.size());
			}
			else
			{
				selectRoleSkinMap=new IntIntMap(mData.selectRoleSkinMap.size());
			}
			var map=selectRoleSkinMap;
			
			if(!mData.selectRoleSkinMap.isEmpty())
			{
				int _freeVal=mData.selectRoleSkinMap.getFreeValue();
				int[] keys=mData.selectRoleSkinMap.getKeys();
				int[] values=mData.selectRoleSkinMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						
						int key=k;
						int value=v;
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			selectRoleSkinMap=null;
			nullObjError("selectRoleSkinMap");
		}

		changeNameTimes=mData.changeNameTimes;

		platformAvatar=mData.platformAvatar;

		nowLastWinTimes=mData.nowLastWinTimes;

		// Follows the read-side array rule: reallocate only on a length mismatch, then copy _len
		// elements with BytesControl.arrayCopy.
		if(mData.costCurrenciesTimes!=null)
		{
			int _len=mData.costCurrenciesTimes.Length;
			if(costCurrenciesTimes==null || costCurrenciesTimes.Length!=_len)
			{
				costCurrenciesTimes=new int[_len];
			}
			BytesControl.arrayCopy(mData.costCurrenciesTimes,costCurrenciesTimes,_len);
		}
		else
		{
			costCurrenciesTimes=null;
			nullObjError("costCurrenciesTimes");
		}

		// Int-to-long map copied entry by entry, with the same free-slot skip.
		if(mData.itemBuffDic!=null)
		{
			if(itemBuffDic!=null)
			{
				itemBuffDic.clear();
				itemBuffDic.ensureCapacity(mData.itemBuffDic.size());
			}
			else
			{
				itemBuffDic=new IntLongMap(mData.itemBuffDic.size());
			}
			var map=itemBuffDic;
			
			if(!mData.itemBuffDic.isEmpty())
			{
				int _freeVal=mData.itemBuffDic.getFreeValue();
				int[] keys=mData.itemBuffDic.getKeys();
				long[] values=mData.itemBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						long v=values[_i];
						
						int key=k;
						long value=v;
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			itemBuffDic=null;
			nullObjError("itemBuffDic");
		}

		deviceType=mData.deviceType;

		tutorialID=mData.tutorialID;

		isNewDay=mData.isNewDay;

		// Same deep copy as roleSkinListMap, including a clone of each RoleSkinData.
		if(mData.oneQuestSkinList!=null)
		{
			if(oneQuestSkinList!=null)
			{
				oneQuestSkinList.clear();
				oneQuestSkinList.ensureCapacity(mData.oneQuestSkinList.size());
			}
			else
			{
				oneQuestSkinList=new IntObjectMap<IntObjectMap<RoleSkinData>>(mData.oneQuestSkinList.size());
			}
			var map=oneQuestSkinList;
			
			if(!mData.oneQuestSkinList.isEmpty())
			{
				int _freeVal=mData.oneQuestSkinList.getFreeValue();
				int[] keys=mData.oneQuestSkinList.getKeys();
				IntObjectMap<RoleSkinData>[] values=mData.oneQuestSkinList.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v=values[_i];
						
						int key=k;
						IntObjectMap<RoleSkinData> value;
						
						if(v!=null)
						{
							value=new IntObjectMap<RoleSkinData>(v.size());
							
							var map2=value;
							
							if(!v.isEmpty())
							{
								int _freeVal2=v.getFreeValue();
								int[] keys2=v.getKeys();
								RoleSkinData[] values2=v.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k2=keys2[_i2];
									
									if(k2!=_freeVal2)
									{
										RoleSkinData v2=values2[_i2];
										
										int key2=k2;
										RoleSkinData value2;
										if(v2!=null)
										{
											value2=(RoleSkinData)v2.clone();
										}
										else
										{
											value2=null;
											nullObjError("oneQuestSkinListUU");
										}
										map2.put(key2,value2);
									}
								}
							}
						}
						else
						{
							value=null;
							nullObjError("oneQuestSkinListU");
						}
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			oneQuestSkinList=null;
			nullObjError("oneQuestSkinList");
		}

		// Copied exactly like selectRoleSkinMap.
		if(mData.currencyBuffDic!=null)
		{
			if(currencyBuffDic!=null)
			{
				currencyBuffDic.clear();
				currencyBuffDic.ensureCapacity(mData.currencyBuffDic.size());
			}
			else
			{
				currencyBuffDic=new IntIntMap(mData.currencyBuffDic.size());
			}
			var map=currencyBuffDic;
			
			if(!mData.currencyBuffDic.isEmpty())
			{
				int _freeVal=mData.currencyBuffDic.getFreeValue();
				int[] keys=mData.currencyBuffDic.getKeys();
				int[] values=mData.currencyBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						
						int key=k;
						int value=v;
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			currencyBuffDic=null;
			nullObjError("currencyBuffDic");
		}

		if(mData.shareTimes!=null)
		{
			if(shareTimes!=null)
			{
				shareTimes.clear();
				shareTimes.ensureCapacity(mData.shareTimes.size());
			}
			else
			{
				shareTimes=new IntIntMap(mData.shareTimes.size());
			}
			var map=shareTimes;
			
			if(!mData.shareTimes.isEmpty())
			{
				int _freeVal=mData.shareTimes.getFreeValue();
				int[] keys=mData.shareTimes.getKeys();
				int[] values=mData.shareTimes.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						
						int key=k;
						int value=v;
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			shareTimes=null;
			nullObjError("shareTimes");
		}

		idfv=mData.idfv;

		deviceModel=mData.deviceModel;

		adCampaign=mData.adCampaign;

		isFirstPass=mData.isFirstPass;

		advertiseId=mData.advertiseId;

		rainbowDailyTriggerTimes=mData.rainbowDailyTriggerTimes;

		mediaSource=mData.mediaSource;

		fbLinkRewarded=mData.fbLinkRewarded;

		dailyRateActiveCount=mData.dailyRateActiveCount;

		abnTest=mData.abnTest;

		curEnterLevelLevel=mData.curEnterLevelLevel;

		// The set is copied by re-adding every occupied key. A missing target set is created
		// without a capacity hint.
		if(mData.itemBuffCache!=null)
		{
			if(itemBuffCache!=null)
			{
				itemBuffCache.clear();
				itemBuffCache.ensureCapacity(mData.itemBuffCache.size());
			}
			else
			{
				itemBuffCache=new IntSet();
			}
			var set=itemBuffCache;
			
			if(!mData.itemBuffCache.isEmpty())
			{
				int _freeVal=mData.itemBuffCache.getFreeValue();
				int[] values=mData.itemBuffCache.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					
					if(v!=_freeVal)
					{
						int value=v;
						
						set.add(value);
					}
				}
			}
		}
		else
		{
			itemBuffCache=null;
			nullObjError("itemBuffCache");
		}

		firebaseToken=mData.firebaseToken;

		// The lists inside the map become new SList objects, filled in source order with cloned
		// records.
		if(mData.buffDiscountMap!=null)
		{
			if(buffDiscountMap!=null)
			{
				buffDiscountMap.clear();
				buffDiscountMap.ensureCapacity(mData.buffDiscountMap.size());
			}
			else
			{
				buffDiscountMap=new IntObjectMap<SList<BuffDiscountOneData>>(mData.buffDiscountMap.size());
			}
			var map=buffDiscountMap;
			
			if(!mData.buffDiscountMap.isEmpty())
			{
				int _freeVal=mData.buffDiscountMap.getFreeValue();
				int[] keys=mData.buffDiscountMap.getKeys();
				SList<BuffDiscountOneData>[] values=mData.buffDiscountMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						SList<BuffDiscountOneData> v=values[_i];
						
						int key=k;
						SList<BuffDiscountOneData> value;
						
						if(v!=null)
						{
							value=new SList<BuffDiscountOneData>();
							
							var list2=value;
							
							if(!v.isEmpty())
							{
								BuffDiscountOneData[] values2=v.getValues();
								
								for(int _i2=0,_count2=v.length();_i2<_count2;++_i2)
								{
									BuffDiscountOneData v2=values2[_i2];
									
									BuffDiscountOneData value2;
									if(v2!=null)
									{
										// clone() separates each discount record from the source.
										// A null record stays null after being reported with the
										// UU tag.
										value2=(BuffDiscountOneData)v2.clone();
									}
									else
									{
										value2=null;
										nullObjError("buffDiscountMapUU");
									}
									list2.add(value2);
								}
							}
						}
						else
						{
							value=null;
							nullObjError("buffDiscountMapU");
						}
						
						map.put(key,value);
					}
				}
			}
		}
		else
		{
			buffDiscountMap=null;
			nullObjError("buffDiscountMap");
		}

		enterRate=mData.enterRate;

		// Copied like itemBuffCache, member by member.
		if(mData.pushTopics!=null)
		{
			if(pushTopics!=null)
			{
				pushTopics.clear();
				pushTopics.ensureCapacity(mData.pushTopics.size());
			}
			else
			{
				pushTopics=new IntSet();
			}
			var set=pushTopics;
			
			if(!mData.pushTopics.isEmpty())
			{
				int _freeVal=mData.pushTopics.getFreeValue();
				int[] values=mData.pushTopics.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					
					if(v!=_freeVal)
					{
						int value=v;
						
						set.add(value);
					}
				}
			}
		}
		else
		{
			pushTopics=null;
			nullObjError("pushTopics");
		}

		lanType=mData.lanType;

		nowLastLoseTimes=mData.nowLastLoseTimes;

		countryType=mData.countryType;

		appleRefreshToken=mData.appleRefreshToken;

		signature=mData.signature;

		loopLevelStart=mData.loopLevelStart;

		loopLevelEnd=mData.loopLevelEnd;

		loopLevelIndex=mData.loopLevelIndex;

		isTest=mData.isTest;

		// Lists are copied in index order by appending, so the target matches the source element
		// for element.
		if(mData.enterRateList!=null)
		{
			if(enterRateList!=null)
			{
				enterRateList.clear();
				enterRateList.ensureCapacity(mData.enterRateList.size());
			}
			else
			{
				enterRateList=new IntList();
			}
			var list=enterRateList;

			if(!mData.enterRateList.isEmpty())
			{
				int[] values=mData.enterRateList.getValues();
				
				for(int _i=0,_count=mData.enterRateList.length();_i<_count;++_i)
				{
					int v=values[_i];
					
					int value=v;
					list.add(value);
				}
			}
		}
		else
		{
			enterRateList=null;
			nullObjError("enterRateList");
		}

		todayFailLevelNum=mData.todayFailLevelNum;

		todayPassLevelNum=mData.todayPassLevelNum;

		// The long[] copy follows the same length check and arrayCopy path as costCurrenciesTimes.
		if(mData.todayCostCurrencies!=null)
		{
			int _len=mData.todayCostCurrencies.Length;
			if(todayCostCurrencies==null || todayCostCurrencies.Length!=_len)
			{
				todayCostCurrencies=new long[_len];
			}
			BytesControl.arrayCopy(mData.todayCostCurrencies,todayCostCurrencies,_len);
		}
		else
		{
			todayCostCurrencies=null;
			nullObjError("todayCostCurrencies");
		}

		enterLevelNum=mData.enterLevelNum;

		// Copied in index order like enterRateList.
		if(mData.passLevelNumList!=null)
		{
			if(passLevelNumList!=null)
			{
				passLevelNumList.clear();
				passLevelNumList.ensureCapacity(mData.passLevelNumList.size());
			}
			else
			{
				passLevelNumList=new IntList();
			}
			var list=passLevelNumList;

			if(!mData.passLevelNumList.isEmpty())
			{
				int[] values=mData.passLevelNumList.getValues();
				
				for(int _i=0,_count=mData.passLevelNumList.length();_i<_count;++_i)
				{
					int v=values[_i];
					
					int value=v;
					list.add(value);
				}
			}
		}
		else
		{
			passLevelNumList=null;
			nullObjError("passLevelNumList");
		}

		newAbnTest=mData.newAbnTest;

		// Last field copied. A field added to the class also needs its copy step here and an
		// assignment in toShadowCopy.
		if(mData.levelResultList!=null)
		{
			if(levelResultList!=null)
			{
				levelResultList.clear();
				levelResultList.ensureCapacity(mData.levelResultList.size());
			}
			else
			{
				levelResultList=new IntList();
			}
			var list=levelResultList;

			if(!mData.levelResultList.isEmpty())
			{
				int[] values=mData.levelResultList.getValues();
				
				for(int _i=0,_count=mData.levelResultList.length();_i<_count;++_i)
				{
					int v=values[_i];
					
					int value=v;
					list.add(value);
				}
			}
		}
		else
		{
			levelResultList=null;
			nullObjError("levelResultList");
		}
	}

	/// <summary>
	/// 获取数据的类名全名
	/// </summary>
	public override string getDataClassName()
	{
		// Returns a fixed string rather than a reflected name, so renaming the class does not
		// change what this method reports.
		return "HRolePartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form also reads base fields first, mirroring toWriteBytesFull.
		base.toReadBytesFull(stream);

		// startReadObj returns a value that endReadObj takes back after the last field, so all of
		// this class's fields are read between the two calls.
		int _version=stream.startReadObj();

		// The field order is identical to the simple form; only nested records and the wrapping
		// calls differ.
		levelLevel=stream.readInt();

		passMaxLevel=stream.readBoolean();

		{
			int _len=stream.readLen();
			if(roleSkinListMap!=null)
			{
				roleSkinListMap.clear();
				roleSkinListMap.ensureCapacity(_len);
			}
			else
			{
				roleSkinListMap=new IntObjectMap<IntObjectMap<RoleSkinData>>(_len);
			}
			
			var map=roleSkinListMap;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				IntObjectMap<RoleSkinData> v;
				
				k=stream.readInt();
				
				{
					int _len2=stream.readLen();

					v=new IntObjectMap<RoleSkinData>(_len2);
					var map2=v;
					
					for(int _i2=_len2-1;_i2>=0;--_i2)
					{
						int k2;
						RoleSkinData v2;
						
						k2=stream.readInt();
						
						{
							// The full form checks the record's type itself. If it is a
							// RoleSkinData or a subclass of it, it is stored directly.
							BaseData v2Temp=stream.readDataFullNotNull();
							if(v2Temp!=null)
							{
								if(v2Temp is RoleSkinData)
								{
									v2=(RoleSkinData)v2Temp;
								}
								else
								{
									v2=new RoleSkinData();
									// Otherwise a new RoleSkinData is built. IsAssignableFrom is
									// true when the read object's type is a base type of
									// RoleSkinData; any other type is passed to throwTypeReadError
									// with the expected and actual types.
									if(!v2Temp.GetType().IsAssignableFrom(typeof(RoleSkinData)))
									{
										stream.throwTypeReadError(typeof(RoleSkinData),v2Temp.GetType());
									}
									// shadowCopy moves the fields of the base-type object into the
									// new RoleSkinData, so a record written as a base type is
									// still stored as a RoleSkinData.
									v2.shadowCopy(v2Temp);
								}
							}
							else
							{
								// A null result is stored as null under its key.
								v2=null;
							}
						}
						map2.put(k2,v2);
					}
				}
				
				map.put(k,v);
			}
		}

		{
			// Flat maps, arrays, sets and lists are read the same way as in the simple form.
			int _len=stream.readLen();
			if(selectRoleSkinMap!=null)
			{
				selectRoleSkinMap.clear();
				selectRoleSkinMap.ensureCapacity(_len);
			}
			else
			{
				selectRoleSkinMap=new IntIntMap(_len);
			}
			
			var map=selectRoleSkinMap;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				int v;
				
				k=stream.readInt();
				v=stream.readInt();
				map.put(k,v);
			}
		}

		changeNameTimes=stream.readInt();

		platformAvatar=stream.readUTF();

		nowLastWinTimes=stream.readInt();

		{
			int _len=stream.readLen();
			
			if(costCurrenciesTimes==null || costCurrenciesTimes.Length!=_len)
			{
				costCurrenciesTimes=new int[_len];
			}
			
			var values=costCurrenciesTimes;
			
			for(int _i=0;_i<_len;++_i)
			{
				int v;
				v=stream.readInt();
				values[_i]=v;
			}
		}

		{
			// Int keys with long values, read in the same order as the writers emit them.
			int _len=stream.readLen();
			if(itemBuffDic!=null)
			{
				itemBuffDic.clear();
				itemBuffDic.ensureCapacity(_len);
			}
			else
			{
				itemBuffDic=new IntLongMap(_len);
			}
			
			var map=itemBuffDic;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				long v;
				
				k=stream.readInt();
				v=stream.readLong();
				map.put(k,v);
			}
		}

		deviceType=stream.readInt();

		tutorialID=stream.readInt();

		isNewDay=stream.readBoolean();

		{
			int _len=stream.readLen();
			if(oneQuestSkinList!=null)
			{
				oneQuestSkinList.clear();
				oneQuestSkinList.ensureCapacity(_len);
			}
			else
			{
				oneQuestSkinList=new IntObjectMap<IntObjectMap<RoleSkinData>>(_len);
			}
			
			var map=oneQuestSkinList;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				IntObjectMap<RoleSkinData> v;
				
				k=stream.readInt();
				
				{
					int _len2=stream.readLen();

					v=new IntObjectMap<RoleSkinData>(_len2);
					var map2=v;
					
					for(int _i2=_len2-1;_i2>=0;--_i2)
					{
						int k2;
						RoleSkinData v2;
						
						k2=stream.readInt();
						
						{
							// Same accept, lift or report handling as for the records of
							// roleSkinListMap.
							BaseData v2Temp=stream.readDataFullNotNull();
							if(v2Temp!=null)
							{
								if(v2Temp is RoleSkinData)
								{
									v2=(RoleSkinData)v2Temp;
								}
								else
								{
									v2=new RoleSkinData();
									if(!v2Temp.GetType().IsAssignableFrom(typeof(RoleSkinData)))
									{
										stream.throwTypeReadError(typeof(RoleSkinData),v2Temp.GetType());
									}
									v2.shadowCopy(v2Temp);
								}
							}
							else
							{
								v2=null;
							}
						}
						map2.put(k2,v2);
					}
				}
				
				map.put(k,v);
			}
		}

		{
			int _len=stream.readLen();
			if(currencyBuffDic!=null)
			{
				currencyBuffDic.clear();
				currencyBuffDic.ensureCapacity(_len);
			}
			else
			{
				currencyBuffDic=new IntIntMap(_len);
			}
			
			var map=currencyBuffDic;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				int v;
				
				k=stream.readInt();
				v=stream.readInt();
				map.put(k,v);
			}
		}

		{
			int _len=stream.readLen();
			if(shareTimes!=null)
			{
				shareTimes.clear();
				shareTimes.ensureCapacity(_len);
			}
			else
			{
				shareTimes=new IntIntMap(_len);
			}
			
			var map=shareTimes;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				int v;
				
				k=stream.readInt();
				v=stream.readInt();
				map.put(k,v);
			}
		}

		idfv=stream.readUTF();

		deviceModel=stream.readUTF();

		adCampaign=stream.readUTF();

		isFirstPass=stream.readBoolean();

		advertiseId=stream.readUTF();

		rainbowDailyTriggerTimes=stream.readInt();

		mediaSource=stream.readUTF();

		fbLinkRewarded=stream.readBoolean();

		dailyRateActiveCount=stream.readInt();

		abnTest=stream.readInt();

		curEnterLevelLevel=stream.readInt();

		{
			int _len=stream.readLen();
			if(itemBuffCache!=null)
			{
				itemBuffCache.clear();
				itemBuffCache.ensureCapacity(_len);
			}
			else
			{
				itemBuffCache=new IntSet();
			}
			
			var set=itemBuffCache;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				set.add(v);
			}
		}

		firebaseToken=stream.readUTF();

		{
			// Map of discount lists: each key is followed by a list count and that many full-form
			// records.
			int _len=stream.readLen();
			if(buffDiscountMap!=null)
			{
				buffDiscountMap.clear();
				buffDiscountMap.ensureCapacity(_len);
			}
			else
			{
				buffDiscountMap=new IntObjectMap<SList<BuffDiscountOneData>>(_len);
			}
			
			var map=buffDiscountMap;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int k;
				SList<BuffDiscountOneData> v;
				
				k=stream.readInt();
				
				{
					int _len2=stream.readLen();

					v=new SList<BuffDiscountOneData>();
					var list2=v;
					
					for(int _i2=_len2-1;_i2>=0;--_i2)
					{
						BuffDiscountOneData v2;
						
						{
							// Same accept, lift or report logic as for skin records, here checked
							// against BuffDiscountOneData.
							BaseData v2Temp=stream.readDataFullNotNull();
							if(v2Temp!=null)
							{
								if(v2Temp is BuffDiscountOneData)
								{
									v2=(BuffDiscountOneData)v2Temp;
								}
								else
								{
									v2=new BuffDiscountOneData();
									if(!v2Temp.GetType().IsAssignableFrom(typeof(BuffDiscountOneData)))
									{
										stream.throwTypeReadError(typeof(BuffDiscountOneData),v2Temp.GetType());
									}
									v2.shadowCopy(v2Temp);
								}
							}
							else
							{
								v2=null;
							}
						}
						// Appending keeps the record order the writer used.
						list2.add(v2);
					}
				}
				
				map.put(k,v);
			}
		}

		enterRate=stream.readInt();

		{
			int _len=stream.readLen();
			if(pushTopics!=null)
			{
				pushTopics.clear();
				pushTopics.ensureCapacity(_len);
			}
			else
			{
				pushTopics=new IntSet();
			}
			
			var set=pushTopics;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				set.add(v);
			}
		}

		lanType=stream.readInt();

		nowLastLoseTimes=stream.readInt();

		countryType=stream.readInt();

		appleRefreshToken=stream.readUTF();

		signature=stream.readUTF();

		loopLevelStart=stream.readInt();

		loopLevelEnd=stream.readInt();

		loopLevelIndex=stream.readInt();

		isTest=stream.readBoolean();

		{
			int _len=stream.readLen();
			if(enterRateList!=null)
			{
				enterRateList.clear();
				enterRateList.ensureCapacity(_len);
			}
			else
			{
				enterRateList=new IntList();
			}
			var list=enterRateList;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				list.add(v);
			}
		}

		todayFailLevelNum=stream.readInt();

		todayPassLevelNum=stream.readInt();

		{
			// The long[] is reused when the lengths agree, as in the simple reader.
			int _len=stream.readLen();
			
			if(todayCostCurrencies==null || todayCostCurrencies.Length!=_len)
			{
				todayCostCurrencies=new long[_len];
			}
			
			var values=todayCostCurrencies;
			
			for(int _i=0;_i<_len;++_i)
			{
				long v;
				v=stream.readLong();
				values[_i]=v;
			}
		}

		enterLevelNum=stream.readInt();

		{
			int _len=stream.readLen();
			if(passLevelNumList!=null)
			{
				passLevelNumList.clear();
				passLevelNumList.ensureCapacity(_len);
			}
			else
			{
				passLevelNumList=new IntList();
			}
			var list=passLevelNumList;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				list.add(v);
			}
		}

		newAbnTest=stream.readInt();

		{
			int _len=stream.readLen();
			if(levelResultList!=null)
			{
				levelResultList.clear();
				levelResultList.ensureCapacity(_len);
			}
			else
			{
				levelResultList=new IntList();
			}
			var list=levelResultList;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int v;
				v=stream.readInt();
				list.add(v);
			}
		}
		// Closes the object with the value from startReadObj; it must stay after the last field
		// read.
		stream.endReadObj(_version);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Base fields first, as in toReadBytesFull.
		base.toWriteBytesFull(stream);

		// The value returned here is handed to endWriteObj at the end, so every field below sits
		// between the two calls.
		int _off=stream.startWriteObj();

		stream.writeInt(levelLevel);

		stream.writeBoolean(passMaxLevel);

		if(roleSkinListMap!=null)
		{
			stream.writeLen(roleSkinListMap.size());
			
			if(!roleSkinListMap.isEmpty())
			{
				int _freeVal=roleSkinListMap.getFreeValue();
				int[] keys=roleSkinListMap.getKeys();
				IntObjectMap<RoleSkinData>[] values=roleSkinListMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k2=keys[_i];
					
					if(k2!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v2=values[_i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeLen(v2.size());
							
							if(!v2.isEmpty())
							{
								int _freeVal2=v2.getFreeValue();
								int[] keys2=v2.getKeys();
								RoleSkinData[] values2=v2.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k22=keys2[_i2];
									
									if(k22!=_freeVal2)
									{
										RoleSkinData v22=values2[_i2];
										stream.writeInt(k22);
										if(v22!=null)
										{
											// The full form writes records with
											// writeDataFullNotNull, which toReadBytesFull reads
											// back with readDataFullNotNull and the type handling
											// above.
											stream.writeDataFullNotNull(v22);
										}
										else
										{
											nullObjError("roleSkinListMapVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("roleSkinListMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("roleSkinListMap");
		}

		if(selectRoleSkinMap!=null)
		{
			stream.writeLen(selectRoleSkinMap.size());
			
			if(!selectRoleSkinMap.isEmpty())
			{
				int _freeVal=selectRoleSkinMap.getFreeValue();
				int[] keys=selectRoleSkinMap.getKeys();
				int[] values=selectRoleSkinMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("selectRoleSkinMap");
		}

		stream.writeInt(changeNameTimes);

		stream.writeUTF(platformAvatar);

		stream.writeInt(nowLastWinTimes);

		if(costCurrenciesTimes!=null)
		{
			int[] values=costCurrenciesTimes;
			int _len=values.Length;
			stream.writeLen(_len);
			
			for(int _i=0,_count=values.Length;_i<_count;++_i)
			{
				int v=values[_i];
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("costCurrenciesTimes");
		}

		// Int keys followed by long values, in the order both readers expect.
		if(itemBuffDic!=null)
		{
			stream.writeLen(itemBuffDic.size());
			
			if(!itemBuffDic.isEmpty())
			{
				int _freeVal=itemBuffDic.getFreeValue();
				int[] keys=itemBuffDic.getKeys();
				long[] values=itemBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						long v=values[_i];
						stream.writeInt(k);
						stream.writeLong(v);
					}
				}
			}
		}
		else
		{
			nullObjError("itemBuffDic");
		}

		stream.writeInt(deviceType);

		stream.writeInt(tutorialID);

		stream.writeBoolean(isNewDay);

		if(oneQuestSkinList!=null)
		{
			stream.writeLen(oneQuestSkinList.size());
			
			if(!oneQuestSkinList.isEmpty())
			{
				int _freeVal=oneQuestSkinList.getFreeValue();
				int[] keys=oneQuestSkinList.getKeys();
				IntObjectMap<RoleSkinData>[] values=oneQuestSkinList.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k2=keys[_i];
					
					if(k2!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v2=values[_i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeLen(v2.size());
							
							if(!v2.isEmpty())
							{
								int _freeVal2=v2.getFreeValue();
								int[] keys2=v2.getKeys();
								RoleSkinData[] values2=v2.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k22=keys2[_i2];
									
									if(k22!=_freeVal2)
									{
										RoleSkinData v22=values2[_i2];
										stream.writeInt(k22);
										if(v22!=null)
										{
											stream.writeDataFullNotNull(v22);
										}
										else
										{
											nullObjError("oneQuestSkinListVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("oneQuestSkinListV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("oneQuestSkinList");
		}

		if(currencyBuffDic!=null)
		{
			stream.writeLen(currencyBuffDic.size());
			
			if(!currencyBuffDic.isEmpty())
			{
				int _freeVal=currencyBuffDic.getFreeValue();
				int[] keys=currencyBuffDic.getKeys();
				int[] values=currencyBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("currencyBuffDic");
		}

		if(shareTimes!=null)
		{
			stream.writeLen(shareTimes.size());
			
			if(!shareTimes.isEmpty())
			{
				int _freeVal=shareTimes.getFreeValue();
				int[] keys=shareTimes.getKeys();
				int[] values=shareTimes.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("shareTimes");
		}

		stream.writeUTF(idfv);

		stream.writeUTF(deviceModel);

		stream.writeUTF(adCampaign);

		stream.writeBoolean(isFirstPass);

		stream.writeUTF(advertiseId);

		stream.writeInt(rainbowDailyTriggerTimes);

		stream.writeUTF(mediaSource);

		stream.writeBoolean(fbLinkRewarded);

		stream.writeInt(dailyRateActiveCount);

		stream.writeInt(abnTest);

		stream.writeInt(curEnterLevelLevel);

		if(itemBuffCache!=null)
		{
			stream.writeLen(itemBuffCache.size());
			
			if(!itemBuffCache.isEmpty())
			{
				int _freeVal=itemBuffCache.getFreeValue();
				int[] values=itemBuffCache.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("itemBuffCache");
		}

		stream.writeUTF(firebaseToken);

		// Each list's records are written in index order in full form.
		if(buffDiscountMap!=null)
		{
			stream.writeLen(buffDiscountMap.size());
			
			if(!buffDiscountMap.isEmpty())
			{
				int _freeVal=buffDiscountMap.getFreeValue();
				int[] keys=buffDiscountMap.getKeys();
				SList<BuffDiscountOneData>[] values=buffDiscountMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k2=keys[_i];
					
					if(k2!=_freeVal)
					{
						SList<BuffDiscountOneData> v2=values[_i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeLen(v2.size());
							
							if(!v2.isEmpty())
							{
								BuffDiscountOneData[] values2=v2.getValues();
								
								for(int _i2=0,_count2=v2.length();_i2<_count2;++_i2)
								{
									BuffDiscountOneData v22=values2[_i2];
									if(v22!=null)
									{
										// Discount records are also written in full form.
										stream.writeDataFullNotNull(v22);
									}
									else
									{
										nullObjError("buffDiscountMapVV");
									}
								}
							}
						}
						else
						{
							nullObjError("buffDiscountMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buffDiscountMap");
		}

		stream.writeInt(enterRate);

		if(pushTopics!=null)
		{
			stream.writeLen(pushTopics.size());
			
			if(!pushTopics.isEmpty())
			{
				int _freeVal=pushTopics.getFreeValue();
				int[] values=pushTopics.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("pushTopics");
		}

		stream.writeInt(lanType);

		stream.writeInt(nowLastLoseTimes);

		stream.writeInt(countryType);

		stream.writeUTF(appleRefreshToken);

		stream.writeUTF(signature);

		stream.writeInt(loopLevelStart);

		stream.writeInt(loopLevelEnd);

		stream.writeInt(loopLevelIndex);

		stream.writeBoolean(isTest);

		if(enterRateList!=null)
		{
			stream.writeLen(enterRateList.size());
			
			if(!enterRateList.isEmpty())
			{
				int[] values=enterRateList.getValues();
				
				for(int _i=0,_count=enterRateList.length();_i<_count;++_i)
				{
					int v=values[_i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("enterRateList");
		}

		stream.writeInt(todayFailLevelNum);

		stream.writeInt(todayPassLevelNum);

		if(todayCostCurrencies!=null)
		{
			long[] values=todayCostCurrencies;
			int _len=values.Length;
			stream.writeLen(_len);
			
			for(int _i=0,_count=values.Length;_i<_count;++_i)
			{
				long v=values[_i];
				stream.writeLong(v);
			}
		}
		else
		{
			nullObjError("todayCostCurrencies");
		}

		stream.writeInt(enterLevelNum);

		if(passLevelNumList!=null)
		{
			stream.writeLen(passLevelNumList.size());
			
			if(!passLevelNumList.isEmpty())
			{
				int[] values=passLevelNumList.getValues();
				
				for(int _i=0,_count=passLevelNumList.length();_i<_count;++_i)
				{
					int v=values[_i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("passLevelNumList");
		}

		stream.writeInt(newAbnTest);

		if(levelResultList!=null)
		{
			stream.writeLen(levelResultList.size());
			
			if(!levelResultList.isEmpty())
			{
				int[] values=levelResultList.getValues();
				
				for(int _i=0,_count=levelResultList.length();_i<_count;++_i)
				{
					int v=values[_i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("levelResultList");
		}
		// Pairs with startWriteObj and must follow the last field written.
		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 数据是否相等(给定版本号，绝对相等)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Base fields are compared first, and a false from the base ends the comparison.
		if(!base.toDataEquals(data))
			return false;
		
		// From here on, fields are compared in stream order, returning false at the first
		// difference.
		HRolePartData mData=(HRolePartData)data;
		
		if(levelLevel!=mData.levelLevel)
			return false;

		if(passMaxLevel!=mData.passMaxLevel)
			return false;

		// For collections, both null counts as equal and exactly one null as unequal. Otherwise
		// the sizes must match, and every entry of this map must match the other map's entry under
		// the same key.
		if(mData.roleSkinListMap!=null)
		{
			if(roleSkinListMap==null)
				return false;
			
			if(roleSkinListMap.size()!=mData.roleSkinListMap.size())
				return false;
			
			var map=mData.roleSkinListMap;
			
			if(!roleSkinListMap.isEmpty())
			{
				int _freeVal=roleSkinListMap.getFreeValue();
				int[] keys=roleSkinListMap.getKeys();
				IntObjectMap<RoleSkinData>[] values=roleSkinListMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v=values[_i];
						
						// Looks up this side's key in the other map. A null result against a
						// non-null value on this side means unequal, and both null counts as a
						// match.
						IntObjectMap<RoleSkinData> v2=map.get(k);
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							if(v.size()!=v2.size())
								return false;
							
							var map2=v2;
							
							if(!v.isEmpty())
							{
								int _freeVal2=v.getFreeValue();
								int[] keys2=v.getKeys();
								RoleSkinData[] values2=v.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k2=keys2[_i2];
									
									if(k2!=_freeVal2)
									{
										RoleSkinData v22=values2[_i2];
										
										RoleSkinData v3=map2.get(k2);
										// Inner records are compared with dataEquals, and null
										// matches only null.
										if(v3!=null)
										{
											if(v22==null)
												return false;
											
											if(!v22.dataEquals(v3))
												return false;
										}
										else if(v22!=null)
										{
											return false;
										}
									}
								}
							}
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(roleSkinListMap!=null)
		{
			return false;
		}

		if(mData.selectRoleSkinMap!=null)
		{
			if(selectRoleSkinMap==null)
				return false;
			
			if(selectRoleSkinMap.size()!=mData.selectRoleSkinMap.size())
				return false;
			
			var map=mData.selectRoleSkinMap;
			
			if(!selectRoleSkinMap.isEmpty())
			{
				int _freeVal=selectRoleSkinMap.getFreeValue();
				int[] keys=selectRoleSkinMap.getKeys();
				int[] values=selectRoleSkinMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						
						int v2=map.get(k);
						// get on a flat int map returns an int even when the key is absent, so
						// v!=v2 alone cannot tell a missing key from a stored value equal to that
						// result; contains is therefore checked as well.
						if(v!=v2 || !map.contains(k))
							return false;
					}
				}
			}
		}
		else if(selectRoleSkinMap!=null)
		{
			return false;
		}

		if(changeNameTimes!=mData.changeNameTimes)
			return false;

		// String fields use the string != operator, which compares contents, so equal text held in
		// different string objects counts as equal. null equals only null.
		if(platformAvatar!=mData.platformAvatar)
			return false;

		if(nowLastWinTimes!=mData.nowLastWinTimes)
			return false;

		// Arrays must have the same length and the same element at every index; the scan runs from
		// the last index down.
		if(mData.costCurrenciesTimes!=null)
		{
			if(costCurrenciesTimes==null)
				return false;
			
			if(costCurrenciesTimes.Length!=mData.costCurrenciesTimes.Length)
				return false;
			
			int[] values=costCurrenciesTimes;
			int[] values2=mData.costCurrenciesTimes;
			
			for(int _i=values.Length-1;_i >= 0;_i--)
			{
				int v=values[_i];
				int v2=values2[_i];
				
				if(v!=v2)
					return false;
			}
		}
		else if(costCurrenciesTimes!=null)
		{
			return false;
		}

		// Int-to-long map compared like the int-to-int maps, with the same contains check.
		if(mData.itemBuffDic!=null)
		{
			if(itemBuffDic==null)
				return false;
			
			if(itemBuffDic.size()!=mData.itemBuffDic.size())
				return false;
			
			var map=mData.itemBuffDic;
			
			if(!itemBuffDic.isEmpty())
			{
				int _freeVal=itemBuffDic.getFreeValue();
				int[] keys=itemBuffDic.getKeys();
				long[] values=itemBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						long v=values[_i];
						
						long v2=map.get(k);
						if(v!=v2 || !map.contains(k))
							return false;
					}
				}
			}
		}
		else if(itemBuffDic!=null)
		{
			return false;
		}

		if(deviceType!=mData.deviceType)
			return false;

		if(tutorialID!=mData.tutorialID)
			return false;

		if(isNewDay!=mData.isNewDay)
			return false;

		// Compared exactly like roleSkinListMap, down to dataEquals on each record.
		if(mData.oneQuestSkinList!=null)
		{
			if(oneQuestSkinList==null)
				return false;
			
			if(oneQuestSkinList.size()!=mData.oneQuestSkinList.size())
				return false;
			
			var map=mData.oneQuestSkinList;
			
			if(!oneQuestSkinList.isEmpty())
			{
				int _freeVal=oneQuestSkinList.getFreeValue();
				int[] keys=oneQuestSkinList.getKeys();
				IntObjectMap<RoleSkinData>[] values=oneQuestSkinList.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						IntObjectMap<RoleSkinData> v=values[_i];
						
						IntObjectMap<RoleSkinData> v2=map.get(k);
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							if(v.size()!=v2.size())
								return false;
							
							var map2=v2;
							
							if(!v.isEmpty())
							{
								int _freeVal2=v.getFreeValue();
								int[] keys2=v.getKeys();
								RoleSkinData[] values2=v.getValues();
								
								for(int _i2=keys2.Length-1;_i2>=0;--_i2)
								{
									int k2=keys2[_i2];
									
									if(k2!=_freeVal2)
									{
										RoleSkinData v22=values2[_i2];
										
										RoleSkinData v3=map2.get(k2);
										if(v3!=null)
										{
											if(v22==null)
												return false;
											
											if(!v22.dataEquals(v3))
												return false;
										}
										else if(v22!=null)
										{
											return false;
										}
									}
								}
							}
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(oneQuestSkinList!=null)
		{
			return false;
		}

		if(mData.currencyBuffDic!=null)
		{
			if(currencyBuffDic==null)
				return false;
			
			if(currencyBuffDic.size()!=mData.currencyBuffDic.size())
				return false;
			
			var map=mData.currencyBuffDic;
			
			if(!currencyBuffDic.isEmpty())
			{
				int _freeVal=currencyBuffDic.getFreeValue();
				int[] keys=currencyBuffDic.getKeys();
				int[] values=currencyBuffDic.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						
						int v2=map.get(k);
						if(v!=v2 || !map.contains(k))
							return false;
					}
				}
			}
		}
		else if(currencyBuffDic!=null)
		{
			return false;
		}

		if(mData.shareTimes!=null)
		{
			if(shareTimes==null)
				return false;
			
			if(shareTimes.size()!=mData.shareTimes.size())
				return false;
			
			var map=mData.shareTimes;
			
			if(!shareTimes.isEmpty())
			{
				int _freeVal=shareTimes.getFreeValue();
				int[] keys=shareTimes.getKeys();
				int[] values=shareTimes.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						int v=values[_i];
						
						int v2=map.get(k);
						if(v!=v2 || !map.contains(k))
							return false;
					}
				}
			}
		}
		else if(shareTimes!=null)
		{
			return false;
		}

		if(idfv!=mData.idfv)
			return false;

		if(deviceModel!=mData.deviceModel)
			return false;

		if(adCampaign!=mData.adCampaign)
			return false;

		if(isFirstPass!=mData.isFirstPass)
			return false;

		if(advertiseId!=mData.advertiseId)
			return false;

		if(rainbowDailyTriggerTimes!=mData.rainbowDailyTriggerTimes)
			return false;

		if(mediaSource!=mData.mediaSource)
			return false;

		if(fbLinkRewarded!=mData.fbLinkRewarded)
			return false;

		if(dailyRateActiveCount!=mData.dailyRateActiveCount)
			return false;

		if(abnTest!=mData.abnTest)
			return false;

		if(curEnterLevelLevel!=mData.curEnterLevelLevel)
			return false;

		// Sets are equal when their sizes match and every member of this set is contained in the
		// other.
		if(mData.itemBuffCache!=null)
		{
			if(itemBuffCache==null)
				return false;
			
			if(itemBuffCache.size()!=mData.itemBuffCache.size())
				return false;
			
			var set=mData.itemBuffCache;
			
			if(!itemBuffCache.isEmpty())
			{
				int _freeVal=itemBuffCache.getFreeValue();
				int[] values=itemBuffCache.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					
					if(v!=_freeVal)
					{
						if(!set.contains(v))
							return false;
					}
				}
			}
		}
		else if(itemBuffCache!=null)
		{
			return false;
		}

		if(firebaseToken!=mData.firebaseToken)
			return false;

		// Discount lists are order-sensitive: records are compared index by index with dataEquals,
		// so the same records in a different order make the data unequal.
		if(mData.buffDiscountMap!=null)
		{
			if(buffDiscountMap==null)
				return false;
			
			if(buffDiscountMap.size()!=mData.buffDiscountMap.size())
				return false;
			
			var map=mData.buffDiscountMap;
			
			if(!buffDiscountMap.isEmpty())
			{
				int _freeVal=buffDiscountMap.getFreeValue();
				int[] keys=buffDiscountMap.getKeys();
				SList<BuffDiscountOneData>[] values=buffDiscountMap.getValues();
				
				for(int _i=keys.Length-1;_i>=0;--_i)
				{
					int k=keys[_i];
					
					if(k!=_freeVal)
					{
						SList<BuffDiscountOneData> v=values[_i];
						
						SList<BuffDiscountOneData> v2=map.get(k);
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							if(v.size()!=v2.size())
								return false;
							
							var list2=v;
							var list3=v2;
							
							int _len2=list2.size();
							
							for(int _i2=0;_i2<_len2;++_i2)
							{
								BuffDiscountOneData v3=list2.get(_i2);
								BuffDiscountOneData v22=list3.get(_i2);
								if(v22!=null)
								{
									if(v3==null)
										return false;
									
									if(!v3.dataEquals(v22))
										return false;
								}
								else if(v3!=null)
								{
									return false;
								}
							}
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(buffDiscountMap!=null)
		{
			return false;
		}

		if(enterRate!=mData.enterRate)
			return false;

		// The same size-plus-contains test as itemBuffCache.
		if(mData.pushTopics!=null)
		{
			if(pushTopics==null)
				return false;
			
			if(pushTopics.size()!=mData.pushTopics.size())
				return false;
			
			var set=mData.pushTopics;
			
			if(!pushTopics.isEmpty())
			{
				int _freeVal=pushTopics.getFreeValue();
				int[] values=pushTopics.getKeys();
				
				for(int _i=values.Length-1;_i>=0;--_i)
				{
					int v=values[_i];
					
					if(v!=_freeVal)
					{
						if(!set.contains(v))
							return false;
					}
				}
			}
		}
		else if(pushTopics!=null)
		{
			return false;
		}

		if(lanType!=mData.lanType)
			return false;

		if(nowLastLoseTimes!=mData.nowLastLoseTimes)
			return false;

		if(countryType!=mData.countryType)
			return false;

		if(appleRefreshToken!=mData.appleRefreshToken)
			return false;

		if(signature!=mData.signature)
			return false;

		if(loopLevelStart!=mData.loopLevelStart)
			return false;

		if(loopLevelEnd!=mData.loopLevelEnd)
			return false;

		if(loopLevelIndex!=mData.loopLevelIndex)
			return false;

		if(isTest!=mData.isTest)
			return false;

		// Lists are compared element by element by index, so order matters: [1, 0] and [0, 1] are
		// unequal.
		if(mData.enterRateList!=null)
		{
			if(enterRateList==null)
				return false;
			
			if(enterRateList.size()!=mData.enterRateList.size())
				return false;
			
			var list=enterRateList;
			var list2=mData.enterRateList;
			
			int _len=list.size();
			
			for(int _i=0;_i<_len;++_i)
			{
				int v=list.get(_i);
				int v2=list2.get(_i);
				
				if(v!=v2)
					return false;
			}
		}
		else if(enterRateList!=null)
		{
			return false;
		}

		if(todayFailLevelNum!=mData.todayFailLevelNum)
			return false;

		if(todayPassLevelNum!=mData.todayPassLevelNum)
			return false;

		// long[] compared the same way as costCurrenciesTimes.
		if(mData.todayCostCurrencies!=null)
		{
			if(todayCostCurrencies==null)
				return false;
			
			if(todayCostCurrencies.Length!=mData.todayCostCurrencies.Length)
				return false;
			
			long[] values=todayCostCurrencies;
			long[] values2=mData.todayCostCurrencies;
			
			for(int _i=values.Length-1;_i >= 0;_i--)
			{
				long v=values[_i];
				long v2=values2[_i];
				
				if(v!=v2)
					return false;
			}
		}
		else if(todayCostCurrencies!=null)
		{
			return false;
		}

		if(enterLevelNum!=mData.enterLevelNum)
			return false;

		if(mData.passLevelNumList!=null)
		{
			if(passLevelNumList==null)
				return false;
			
			if(passLevelNumList.size()!=mData.passLevelNumList.size())
				return false;
			
			var list=passLevelNumList;
			var list2=mData.passLevelNumList;
			
			int _len=list.size();
			
			for(int _i=0;_i<_len;++_i)
			{
				int v=list.get(_i);
				int v2=list2.get(_i);
				
				if(v!=v2)
					return false;
			}
		}
		else if(passLevelNumList!=null)
		{
			return false;
		}

		if(newAbnTest!=mData.newAbnTest)
			return false;

		// Last comparison, index by index as for the other lists.
		if(mData.levelResultList!=null)
		{
			if(levelResultList==null)
				return false;
			
			if(levelResultList.size()!=mData.levelResultList.size())
				return false;
			
			var list=levelResultList;
			var list2=mData.levelResultList;
			
			int _len=list.size();
			
			for(int _i=0;_i<_len;++_i)
			{
				int v=list.get(_i);
				int v2=list2.get(_i);
				
				if(v!=v2)
					return false;
			}
		}
		else if(levelResultList!=null)
		{
			return false;
		}
		
		// Reached only when every field matched.
		return true;
	}

	/// <summary>
	/// 输出到字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Base fields print first. Each field below is one tabbed name:value line, ended with
		// writeEnter.
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("passMaxLevel");
		writer.sb.Append(':');
		writer.sb.Append(passMaxLevel);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("roleSkinListMap");
		writer.sb.Append(':');
		// Collections print a type label, the count in parentheses, then one line per entry
		// between writeLeftBrace and writeRightBrace, or =null when the field is null.
		writer.sb.Append("Map<int,IntObjectMap<RoleSkinData>>");
		if(roleSkinListMap!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(roleSkinListMap.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!roleSkinListMap.isEmpty())
				{
					int _freeVal=roleSkinListMap.getFreeValue();
					int[] keys=roleSkinListMap.getKeys();
					IntObjectMap<RoleSkinData>[] values=roleSkinListMap.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							IntObjectMap<RoleSkinData> v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							writer.sb.Append("Map<int,RoleSkinData>");
							
							if(v!=null)
							{
								{
									writer.sb.Append('(');
									writer.sb.Append(v.size());
									writer.sb.Append(')');
									writer.writeEnter();
									writer.writeLeftBrace();
									
									if(!v.isEmpty())
									{
										int _freeVal2=v.getFreeValue();
										int[] keys2=v.getKeys();
										RoleSkinData[] values2=v.getValues();
										
										for(int _i2=keys2.Length-1;_i2>=0;--_i2)
										{
											int k2=keys2[_i2];
											
											if(k2!=_freeVal2)
											{
												RoleSkinData v2=values2[_i2];
												
												writer.writeTabs();
												writer.sb.Append(k2);
												writer.sb.Append(':');
												
												if(v2!=null)
												{
													v2.writeDataString(writer);
												}
												else
												{
													// A null record prints as RoleSkinData=null, so the
													// entry's key is still shown.
													writer.sb.Append("RoleSkinData=null");
												}
												writer.writeEnter();
											}
										}
									}
									writer.writeRightBrace();
								}
							}
							else
							{
								// A null inner map prints =null directly after its type label.
								writer.sb.Append("=null");
							}
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("selectRoleSkinMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(selectRoleSkinMap!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(selectRoleSkinMap.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!selectRoleSkinMap.isEmpty())
				{
					int _freeVal=selectRoleSkinMap.getFreeValue();
					int[] keys=selectRoleSkinMap.getKeys();
					int[] values=selectRoleSkinMap.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							int v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							writer.sb.Append(v);
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("changeNameTimes");
		writer.sb.Append(':');
		writer.sb.Append(changeNameTimes);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("platformAvatar");
		writer.sb.Append(':');
		writer.sb.Append(platformAvatar);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("nowLastWinTimes");
		writer.sb.Append(':');
		writer.sb.Append(nowLastWinTimes);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("costCurrenciesTimes");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		// Arrays and lists label each element with its index rather than a key.
		if(costCurrenciesTimes!=null)
		{
			{
				int[] values=costCurrenciesTimes;
				int _len=values.Length;
				writer.sb.Append('(');
				writer.sb.Append(_len);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				for(int _i=0;_i<_len;++_i)
				{
					int v=values[_i];
					
					writer.writeTabs();
					writer.sb.Append(_i);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
					writer.writeEnter();
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("itemBuffDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,long>");
		// Int-to-long map printed as key:value lines in backing-slot order, skipping free slots.
		if(itemBuffDic!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(itemBuffDic.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!itemBuffDic.isEmpty())
				{
					int _freeVal=itemBuffDic.getFreeValue();
					int[] keys=itemBuffDic.getKeys();
					long[] values=itemBuffDic.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							long v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							writer.sb.Append(v);
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("deviceType");
		writer.sb.Append(':');
		writer.sb.Append(deviceType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("tutorialID");
		writer.sb.Append(':');
		writer.sb.Append(tutorialID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isNewDay");
		writer.sb.Append(':');
		writer.sb.Append(isNewDay);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("oneQuestSkinList");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntObjectMap<RoleSkinData>>");
		// Printed with the same nesting as roleSkinListMap.
		if(oneQuestSkinList!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(oneQuestSkinList.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!oneQuestSkinList.isEmpty())
				{
					int _freeVal=oneQuestSkinList.getFreeValue();
					int[] keys=oneQuestSkinList.getKeys();
					IntObjectMap<RoleSkinData>[] values=oneQuestSkinList.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							IntObjectMap<RoleSkinData> v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							writer.sb.Append("Map<int,RoleSkinData>");
							
							if(v!=null)
							{
								{
									writer.sb.Append('(');
									writer.sb.Append(v.size());
									writer.sb.Append(')');
									writer.writeEnter();
									writer.writeLeftBrace();
									
									if(!v.isEmpty())
									{
										int _freeVal2=v.getFreeValue();
										int[] keys2=v.getKeys();
										RoleSkinData[] values2=v.getValues();
										
										for(int _i2=keys2.Length-1;_i2>=0;--_i2)
										{
											int k2=keys2[_i2];
											
											if(k2!=_freeVal2)
											{
												RoleSkinData v2=values2[_i2];
												
												writer.writeTabs();
												writer.sb.Append(k2);
												writer.sb.Append(':');
												
												if(v2!=null)
												{
													v2.writeDataString(writer);
												}
												else
												{
													writer.sb.Append("RoleSkinData=null");
												}
												writer.writeEnter();
											}
										}
									}
									writer.writeRightBrace();
								}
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
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("currencyBuffDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(currencyBuffDic!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(currencyBuffDic.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!currencyBuffDic.isEmpty())
				{
					int _freeVal=currencyBuffDic.getFreeValue();
					int[] keys=currencyBuffDic.getKeys();
					int[] values=currencyBuffDic.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							int v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							writer.sb.Append(v);
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("shareTimes");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(shareTimes!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(shareTimes.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!shareTimes.isEmpty())
				{
					int _freeVal=shareTimes.getFreeValue();
					int[] keys=shareTimes.getKeys();
					int[] values=shareTimes.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							int v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							writer.sb.Append(v);
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("idfv");
		writer.sb.Append(':');
		writer.sb.Append(idfv);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("deviceModel");
		writer.sb.Append(':');
		writer.sb.Append(deviceModel);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("adCampaign");
		writer.sb.Append(':');
		writer.sb.Append(adCampaign);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isFirstPass");
		writer.sb.Append(':');
		writer.sb.Append(isFirstPass);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("advertiseId");
		writer.sb.Append(':');
		writer.sb.Append(advertiseId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("rainbowDailyTriggerTimes");
		writer.sb.Append(':');
		writer.sb.Append(rainbowDailyTriggerTimes);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("mediaSource");
		writer.sb.Append(':');
		writer.sb.Append(mediaSource);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("fbLinkRewarded");
		writer.sb.Append(':');
		writer.sb.Append(fbLinkRewarded);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("dailyRateActiveCount");
		writer.sb.Append(':');
		writer.sb.Append(dailyRateActiveCount);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("abnTest");
		writer.sb.Append(':');
		writer.sb.Append(abnTest);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("curEnterLevelLevel");
		writer.sb.Append(':');
		writer.sb.Append(curEnterLevelLevel);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("itemBuffCache");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		// Sets print one member per line, with no key or index.
		if(itemBuffCache!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(itemBuffCache.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!itemBuffCache.isEmpty())
				{
					int _freeVal=itemBuffCache.getFreeValue();
					int[] values=itemBuffCache.getKeys();
					
					for(int _i=values.Length-1;_i>=0;--_i)
					{
						int v=values[_i];
						if(v!=_freeVal)
						{
							writer.writeTabs();
							writer.sb.Append(v);
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("firebaseToken");
		writer.sb.Append(':');
		writer.sb.Append(firebaseToken);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("buffDiscountMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,SList<BuffDiscountOneData>>");
		if(buffDiscountMap!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(buffDiscountMap.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!buffDiscountMap.isEmpty())
				{
					int _freeVal=buffDiscountMap.getFreeValue();
					int[] keys=buffDiscountMap.getKeys();
					SList<BuffDiscountOneData>[] values=buffDiscountMap.getValues();
					
					for(int _i=keys.Length-1;_i>=0;--_i)
					{
						int k=keys[_i];
						
						if(k!=_freeVal)
						{
							SList<BuffDiscountOneData> v=values[_i];
							
							writer.writeTabs();
							writer.sb.Append(k);
							writer.sb.Append(':');
							
							// Each list inside the discount map is printed with index labels, one
							// brace level deeper.
							writer.sb.Append("List<BuffDiscountOneData>");
							
							if(v!=null)
							{
								{
									SList<BuffDiscountOneData> list=v;
									int _len2=list.size();
									writer.sb.Append('(');
									writer.sb.Append(_len2);
									writer.sb.Append(')');
									writer.writeEnter();
									writer.writeLeftBrace();
									
									for(int _i2=0;_i2<_len2;++_i2)
									{
										BuffDiscountOneData v2=list.get(_i2);
										
										writer.writeTabs();
										writer.sb.Append(_i2);
										writer.sb.Append(':');
										
										if(v2!=null)
										{
											v2.writeDataString(writer);
										}
										else
										{
											writer.sb.Append("BuffDiscountOneData=null");
										}
										writer.writeEnter();
									}
									writer.writeRightBrace();
								}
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
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("enterRate");
		writer.sb.Append(':');
		writer.sb.Append(enterRate);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("pushTopics");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(pushTopics!=null)
		{
			{
				writer.sb.Append('(');
				writer.sb.Append(pushTopics.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				if(!pushTopics.isEmpty())
				{
					int _freeVal=pushTopics.getFreeValue();
					int[] values=pushTopics.getKeys();
					
					for(int _i=values.Length-1;_i>=0;--_i)
					{
						int v=values[_i];
						if(v!=_freeVal)
						{
							writer.writeTabs();
							writer.sb.Append(v);
							writer.writeEnter();
						}
					}
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("lanType");
		writer.sb.Append(':');
		writer.sb.Append(lanType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("nowLastLoseTimes");
		writer.sb.Append(':');
		writer.sb.Append(nowLastLoseTimes);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("countryType");
		writer.sb.Append(':');
		writer.sb.Append(countryType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("appleRefreshToken");
		writer.sb.Append(':');
		writer.sb.Append(appleRefreshToken);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("signature");
		writer.sb.Append(':');
		writer.sb.Append(signature);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("loopLevelStart");
		writer.sb.Append(':');
		writer.sb.Append(loopLevelStart);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("loopLevelEnd");
		writer.sb.Append(':');
		writer.sb.Append(loopLevelEnd);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("loopLevelIndex");
		writer.sb.Append(':');
		writer.sb.Append(loopLevelIndex);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isTest");
		writer.sb.Append(':');
		writer.sb.Append(isTest);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("enterRateList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		// Lists are printed by index in stored order.
		if(enterRateList!=null)
		{
			{
				IntList list=enterRateList;
				int _len=list.size();
				writer.sb.Append('(');
				writer.sb.Append(_len);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				for(int _i=0;_i<_len;++_i)
				{
					int v=list.get(_i);
					
					writer.writeTabs();
					writer.sb.Append(_i);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
					writer.writeEnter();
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("todayFailLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(todayFailLevelNum);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("todayPassLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(todayPassLevelNum);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("todayCostCurrencies");
		writer.sb.Append(':');
		writer.sb.Append("Array<long>");
		if(todayCostCurrencies!=null)
		{
			{
				long[] values=todayCostCurrencies;
				int _len=values.Length;
				writer.sb.Append('(');
				writer.sb.Append(_len);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				for(int _i=0;_i<_len;++_i)
				{
					long v=values[_i];
					
					writer.writeTabs();
					writer.sb.Append(_i);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
					writer.writeEnter();
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("enterLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(enterLevelNum);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("passLevelNumList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(passLevelNumList!=null)
		{
			{
				IntList list=passLevelNumList;
				int _len=list.size();
				writer.sb.Append('(');
				writer.sb.Append(_len);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				for(int _i=0;_i<_len;++_i)
				{
					int v=list.get(_i);
					
					writer.writeTabs();
					writer.sb.Append(_i);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
					writer.writeEnter();
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("newAbnTest");
		writer.sb.Append(':');
		writer.sb.Append(newAbnTest);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("levelResultList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(levelResultList!=null)
		{
			{
				IntList list=levelResultList;
				int _len=list.size();
				writer.sb.Append('(');
				writer.sb.Append(_len);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				
				for(int _i=0;_i<_len;++_i)
				{
					int v=list.get(_i);
					
					writer.writeTabs();
					writer.sb.Append(_i);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
					writer.writeEnter();
				}
				writer.writeRightBrace();
			}
		}
		else
		{
			writer.sb.Append("=null");
		}
		// Ends the line of the last field.
		writer.writeEnter();
	}

	/// <summary>
	/// 构造函数及设置默认值
	/// </summary>
	public override void initDefault()
	{
		// Base defaults first, then every collection field gets an empty instance. Scalar and
		// string fields are not set here.
		base.initDefault();

		roleSkinListMap=new IntObjectMap<IntObjectMap<RoleSkinData>>();
		selectRoleSkinMap=new IntIntMap();
		// Zero-length arrays let the writers emit a length of 0 instead of reporting a null.
		costCurrenciesTimes=new int[0];
		itemBuffDic=new IntLongMap();
		oneQuestSkinList=new IntObjectMap<IntObjectMap<RoleSkinData>>();
		currencyBuffDic=new IntIntMap();
		shareTimes=new IntIntMap();
		itemBuffCache=new IntSet();
		buffDiscountMap=new IntObjectMap<SList<BuffDiscountOneData>>();
		pushTopics=new IntSet();
		enterRateList=new IntList();
		todayCostCurrencies=new long[0];
		passLevelNumList=new IntList();
		levelResultList=new IntList();
	}

	/// <summary>
	/// 析构函数并回收(如果可以为空，都写该方法)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Release resets the base first, then every field of this class.
		base.toRelease(pool);

		levelLevel=0;

		passMaxLevel=false;

		// Collections are dropped to null rather than cleared. They need initDefault, a read, or a
		// toCopy from a non-null source before the next write, or that write reports them through
		// nullObjError.
		roleSkinListMap=null;

		selectRoleSkinMap=null;

		changeNameTimes=0;

		// String fields are reset to the empty string, not to null.
		platformAvatar="";

		nowLastWinTimes=0;

		costCurrenciesTimes=null;

		itemBuffDic=null;

		deviceType=0;

		tutorialID=0;

		isNewDay=false;

		oneQuestSkinList=null;

		currencyBuffDic=null;

		shareTimes=null;

		idfv="";

		deviceModel="";

		adCampaign="";

		isFirstPass=false;

		advertiseId="";

		rainbowDailyTriggerTimes=0;

		mediaSource="";

		fbLinkRewarded=false;

		dailyRateActiveCount=0;

		abnTest=0;

		// Reset to 0, not to the initializer value of 1 used at construction.
		curEnterLevelLevel=0;

		itemBuffCache=null;

		firebaseToken="";

		buffDiscountMap=null;

		enterRate=0;

		pushTopics=null;

		lanType=0;

		nowLastLoseTimes=0;

		// Also reset to 0, while a newly constructed instance starts with the initializer value of
		// 3.
		countryType=0;

		appleRefreshToken="";

		signature="";

		loopLevelStart=0;

		loopLevelEnd=0;

		loopLevelIndex=0;

		isTest=false;

		enterRateList=null;

		todayFailLevelNum=0;

		todayPassLevelNum=0;

		todayCostCurrencies=null;

		enterLevelNum=0;

		passLevelNumList=null;

		newAbnTest=0;

		// Last field reset. A field added to the class needs a reset here as well, alongside its
		// serializer, copy, equality and print steps.
		levelResultList=null;
	}
}
