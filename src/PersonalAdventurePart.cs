/*
 * Keeps a player's per-function adventure progress: rooms, furniture levels, collection cooldowns
 * and resident tasks, all keyed by function id in the part data. Server results arrive through the
 * onRefresh… and resident methods, which write into the saved maps, while client requests such as
 * furniture level-up and reward receipt are sent only after local checks. A derived cache,
 * funcRoomFurnitureMap, lists the level-up config ids each room has reached; it is rebuilt per
 * function after data is read or a function opens, and canFurnitureUnlock reads it. Room income
 * and cooldown are summed from level-up configs, and _minReceiveTime holds the earliest ready
 * time, which onSecond polls to refresh the red point.
 */
using System;
using GamePlus.Analysis;
using GamePlus.manager;
using Hotfix;
using Newtonsoft.Json;
using ShineEngine;
using UnityEngine;
using TriPeaks.Global;

public class PersonalAdventurePart:PlayerBasePart
{
	/// <summary>
	/// Typed view of the owning player, assigned in setMe; used for role currency, building coin
	/// state and levels.
	/// </summary>
	public HPlayer hme;

	/// <summary>
	/// Saved part data, assigned in setData; functionDataMap maps function id to that function's
	/// rooms, levels and resident data.
	/// </summary>
	private PersonalAdventurePartData _d;
	
	/// <summary>
	/// Function id to room id to the set of level-up config ids already reached: a furniture at
	/// level n adds the first n entries of its levelUpId. Rebuilt whole by
	/// refreshFuncRoomFurnitureMap and extended by unlockFurnitureLevel; canFurnitureUnlock checks
	/// prerequisites against it, so both maps for a function and room must exist before those
	/// calls.
	/// </summary>
	private IntObjectMap<IntObjectMap<IntSet>> funcRoomFurnitureMap=new IntObjectMap<IntObjectMap<IntSet>>();

	/// <summary>
	/// Last levelLevel reported per function, stored even before the function has data so
	/// openEventFunction can seed a new entry with it.
	/// </summary>
	private IntIntMap funcLevelLevelMap=new IntIntMap();

	//领取红点 刷新时间
	private long _minReceiveTime;

	// 看广告、领取金币
	private bool _isShowAdAndReceiveReward = false;

	// 当前广告物品信息缓存
	private SList<ItemData> _adAndReceiveItemCache;

	// 看广告 vip 回调
	private Action _vipAction;
	// 广告看完回调
	private Action<bool> _watchResultIn;
	/// <summary>
	/// Function whose combined reward ReceiveReward claims after an ad; set by
	/// ShowAdAndReceiveReward.
	/// </summary>
	private int _functionId;

	//升级前房间等级
	private int beforeRoomLevel;

	/// <summary>
	/// Set when a cooldown refresh carries harvested coin; nothing in this class clears it.
	/// </summary>
	public bool IsReceiveHarvestCoin;
	
	public int PrevOpenLteRoomId = -1;
	public int PrevOpenLteFbId = -1;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(PersonalAdventurePartData)data;
	}

	public PersonalAdventurePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new PersonalAdventurePartData();
	}

	public override void init()
	{
		
	}

	public override void dispose()
	{
	}
	
	public override void afterReadData()
	{
		// Empties the derived cache so afterReadDataSecond rebuilds it only for functions present
		// in the data just read.
		funcRoomFurnitureMap.clear();
	}
	
	public override void afterReadDataSecond()
	{
		base.afterReadDataSecond();
		
		// Each rebuild also runs checkRoomUnlock, so rooms added to config since the last save get
		// data and a cooldown starting now.
		_d.functionDataMap.forEach((k,v)=>
		{
			refreshFuncRoomFurnitureMap(k);
		});
	}

	public override void construct()
	{
	}
	
	protected override void beforeMakeData()
	{

	}
	
	public override void onFunctionOpen(int id)
	{
		// Only the main adventure function is opened here; other function ids are ignored.
		if(id!=FunctionType.PersonalAdventure)
			return;
		
		openEventFunction(id);

		GameC.redPoint.refreshOne(RedPointType.PersonalAdventure);
	}
	
	public override void onFunctionClose(int id)
	{
	}

	/// <summary>
	/// A function with no data gets a default entry seeded with the known levelLevel. An existing
	/// entry for any other function than the main one is reset (difficulty index 0, levelLevel 1,
	/// all rooms cleared) and rebuilt, which re-creates every config room with a fresh cooldown.
	/// The main function's existing data is left untouched.
	/// </summary>
	public void openEventFunction(int functionID)
	{
		if(!_d.functionDataMap.contains(functionID))
		{
			PersonalAdventureOneData oneData=new PersonalAdventureOneData();
			oneData.initDefault();
			oneData.levelLevel=funcLevelLevelMap.get(functionID);
			_d.functionDataMap.put(functionID,oneData);

			refreshFuncRoomFurnitureMap(functionID);
		}
		else
		{
			//清盘
			if(functionID!=FunctionType.PersonalAdventure)
			{
				var d=_d.functionDataMap.get(functionID);
				d.difficultyTypeOrderIndex=0;
				d.levelLevel = 1;
				d.roomDataMap.clear();

				refreshFuncRoomFurnitureMap(functionID);
			}
		}
	}

	/// <summary> 刷新 家具获得地图 </summary>
	private void refreshFuncRoomFurnitureMap(int functionID)
	{
		// The new map is stored before rooms are walked because checkRoomUnlock and
		// unlockFurnitureLevel write into funcRoomFurnitureMap.get(functionID). Example: a
		// furniture at level 2 with levelUpId [a, b, c] adds a and b to its room's set.
		PersonalAdventureOneData oneData=_d.functionDataMap.get(functionID);
		var rMap=new IntObjectMap<IntSet>();
		funcRoomFurnitureMap.put(functionID,rMap);
		
		oneData.roomDataMap.forEach((k1,v1)=>
		{
			IntSet furnitureSet = new IntSet();
			rMap.put(k1,furnitureSet);
			v1.furnitureLevelDataMap.forEach((k2,v2)=>
			{
				var config = GPersonalAdventureFurnitureConfig.getG(k2);
				if (config == null)
					return;
				
				// Bounded by both the config length and the stored level, so a stored level above
				// the config length cannot index past the array.
				for (int i = 0; i < config.levelUpId.Length && i < v2; i++)
				{
					furnitureSet.add(config.levelUpId[i]);
				}
			});
		});
		
		// Room unlocking must follow the cache rebuild, and the resident check follows it so it
		// sees the rooms just added.
		checkRoomUnlock(functionID,oneData);
		checkResidentIsUnLock(functionID,oneData);
	}
	
	// 初始解锁 小房间 并初始化一个收集 cd定时
	private void checkRoomUnlock(int functionID,PersonalAdventureOneData data)
	{	
		// Every room listed in the function config without data gets default data with its
		// cooldown starting now, an empty cache set and level 1 for each furniture without
		// prerequisites; non-coin rooms then schedule the red point at now plus their cooldown in
		// seconds.
		var families = GPersonalAdventureFunctionConfig.getG(functionID);
		for (int i = 0; i < families.roomIDs.Length; i++)
		{
			var roomConfig = GPersonalAdventureRoomConfig.getG(families.roomIDs[i]);
			if (!data.roomDataMap.contains(roomConfig.id))
			{
				PersonalAdventureRoomData roomData = new PersonalAdventureRoomData();
				roomData.initDefault();
				roomData.cdStartTime = me.getTimeMillis();
				data.roomDataMap.put(roomConfig.id, roomData);
				
				funcRoomFurnitureMap.get(functionID).put(roomConfig.id,new IntSet());
				
				checkFurnitureUnlock(functionID,roomConfig.id);
				
				if (!IsHarvestCoin(roomConfig.id))
				{
					long key = getRoomReward(functionID, roomConfig.id).key;
					SetMinReceiveTime(key);
				}
			}
		}
	}

	public override void onSecond(int delay)
	{
		// One-shot timer: setting it back to zero stops further refreshes until a new ready time
		// is stored.
		if (_minReceiveTime != 0 && me.getTimeMillis() >= _minReceiveTime)
		{
			GameC.redPoint.refreshOne(RedPointType.PersonalAdventure);
			_minReceiveTime = 0;
		}
	}

	public int GetHarvestCoinRoomId()
	{
		// 收金币房间id不存表服 直接硬编码
		return 1;
	}

	public bool IsHarvestCoin(int roomId)
	{
		return roomId == GetHarvestCoinRoomId();
	}

	
	
	/// <summary> 某个房间是否解锁 </summary>
	public bool IsRoomUnLock(int functionID,int roomId)
	{
		// A room is unlocked only when function and room data exist, the player's normal level
		// reaches unlockLevel, any dinner party start time has passed and, when unlockRoomId is
		// set, every furniture in that other room is at max level.
		if(_d?.functionDataMap==null || !_d.functionDataMap.contains(functionID)) 
			return false;
		
		var oneData = _d.functionDataMap.get(functionID);
		if(oneData?.roomDataMap==null || !oneData.roomDataMap.contains(roomId))
			return false;
		
		var c = GPersonalAdventureRoomConfig.getG(roomId);
		if(c == null || c.unlockLevel > hme.hrole.getNormalLeveLevel())
			return false;
		
		// 舞会id大于零   取舞会的一个时间 才解锁小房间
		if(c.dinnerPartyActId>0)
		{
			if(DateControl.getTimeMillis()<c.dinnerPartyStartTimeT.getNextTime())
			{
				return false;
			}
		}
		
		bool isUnlock = true;
		if(c.unlockRoomId>0)
		{
			  isUnlock=checkAllFurnitureMaxLevel(functionID,c.unlockRoomId);
		}
		
		return isUnlock;
	}
	
	
	/// <summary> 家具是否解锁 </summary>
	public bool IsFurnitureUnLock(int functionID,int roomId,int furnitureId)
	{
		if (!IsRoomUnLock(functionID, roomId))
		{
			return false;
		}

		// Exceptions from the nested lookups are logged and reported as locked.
		try
		{
			if(_d?.functionDataMap?.get(functionID)?.roomDataMap?.get(roomId)?.furnitureLevelDataMap==null)
				return false;
			
			return _d.functionDataMap.get(functionID).roomDataMap.get(roomId).furnitureLevelDataMap.contains(furnitureId);
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
			return false;
		}
	}

	/// <summary> 家具等级 </summary>
	public int GetFurnitureLevel(int functionID,int roomId,int furnitureId)
	{
		if (!IsFurnitureUnLock(functionID, roomId, furnitureId))
		{
			return 0;
		}

		// The lookup chain resolves because IsFurnitureUnLock already confirmed each level exists.
		return _d.functionDataMap.get(functionID).roomDataMap.get(roomId).furnitureLevelDataMap.get(furnitureId);
	}

	/// <summary> 获得首个可收取的房间 </summary>
	public int GetFirstReceiveRoomIndex(int functionID)
	{
		// Returns a position in the config's roomIDs, not a room id; 0 is returned both when the
		// first room is ready and when none is. Example: cdStartTime 1000 ms with a 60 s cooldown
		// is ready from 61000 ms.
		if (!_d.functionDataMap.contains(functionID))
			return 0;
		
		int index = 0;
		var oneData = _d.functionDataMap.get(functionID);
		var families = GPersonalAdventureFunctionConfig.getG(functionID);
		long nowTime = me.getTimeMillis();
		for (int i = 0; i < families.roomIDs.Length; i++)
		{
			// Relies on every config room having data, which checkRoomUnlock provides when the
			// function is built.
			var roomData = oneData.roomDataMap.get(families.roomIDs[i]);
			var roomLimit = getRoomReward(functionID, families.roomIDs[i]);
			if (nowTime >= roomData.cdStartTime + roomLimit.key * 1000)
			{
				index = i;
				break;
			}
		}

		return index;
	}

	/// <summary> 是否全部解锁 </summary>
	public bool IsUnlockAll(int functionID,int roomId)
	{
		// True when every configured furniture has an entry at any level; a room with no furniture
		// counts as fully unlocked because the loop ends with i equal to the length.
		if(!_d.functionDataMap.contains(functionID))
			return false;
		
		var roomcConfig = GPersonalAdventureRoomConfig.getG(roomId);
		if (roomcConfig == null)
			return false;
		
		int i = 0;
		for (; i < roomcConfig.furnitureIds.Length; i++)
		{
			var ffid = roomcConfig.furnitureIds[i];
			if (!_d.functionDataMap.get(functionID).roomDataMap.get(roomId).furnitureLevelDataMap.contains(ffid))
			{
				break;
			}
		}
		return i == roomcConfig.furnitureIds.Length;
	}

	public PersonalAdventureRoomData GetRoomData(int functionID,int roomId)
	{
		if(!_d.functionDataMap.contains(functionID))
			return null;
		return _d.functionDataMap.get(functionID).roomDataMap.get(roomId);
	}

	/// <summary> 获得房间抬头对应的资源（金币，cd）,发最后一个家具的数据，是为旧家具升级表格查找cd和收益 </summary>
	public DIntData getRoomReward(int functionID,int roomID)
	{
		DIntData re = new DIntData();
		var roomData = GetRoomData(functionID,roomID);
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomID);
		if (roomConfig == null)
		{
			return re;
		}

		re.key = 0;
		re.value = 0;
		if (roomData == null)
		{
			return re;
		}

		roomData.furnitureLevelDataMap.forEach((k,v)=>
		{
			var fConfig = GPersonalAdventureFurnitureConfig.getG(k);
			for (int i = 0; i < fConfig.levelUpId.Length && i < v; i++)
			{
				var levelUpConfig = GPersonalAdventureLevelUPConfig.getG(fConfig.levelUpId[i]);
				// Negative currencyNum entries are skipped, while time is summed for every reached
				// level.
				if (levelUpConfig.currencyNum>0)
				{
					re.value += levelUpConfig.currencyNum;
				}
				re.key += levelUpConfig.time;
			}
		});

		re.value = roomConfig.baseCurrency + re.value;
		re.key = roomConfig.baseCD - re.key;

		return re;
	}

	/// <summary> 房间家具是否最大等级 </summary>
	public bool checkAllFurnitureMaxLevel(int functionID,int roomId)
	{
		// Requires each configured furniture to be present at exactly its levelUpId length; a room
		// with no furniture returns true.
		if(!_d.functionDataMap.contains(functionID))
			return false;
		var oneData=_d.functionDataMap.get(functionID);
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomId);
		var roomData = oneData.roomDataMap.get(roomId);
		for (int i = 0; i < roomConfig.furnitureIds.Length; i++)
		{
			if (!roomData.furnitureLevelDataMap.contains(roomConfig.furnitureIds[i]))
				return false;

			var curLevel = roomData.furnitureLevelDataMap.get(roomConfig.furnitureIds[i]);
			var maxLevel = GPersonalAdventureFurnitureConfig.getG(roomConfig.furnitureIds[i]).levelUpId.Length;
			if (curLevel != maxLevel)
				return false;
		}
		return true;
	}

	/// <summary> 房间家具中最大等级获取 </summary>
	public int getMaxLevel(int functionID,int roomId)
	{
		// Config-only: the longest levelUpId among the room's furniture, independent of saved
		// levels.
		var level = 0;

		var roomCfg = GPersonalAdventureRoomConfig.getG(roomId);
		for (int i = 0,len= roomCfg.furnitureIds.Length; i < len; i++)
		{
			var furnitureConfig = GPersonalAdventureFurnitureConfig.getG(roomCfg.furnitureIds[i]);
			if (furnitureConfig.levelUpId.Length > level)
			{
				level = furnitureConfig.levelUpId.Length;
			}
		}

		return level;
	}

	/// <summary> 获得当前已经完成等级 </summary>
	public int getCurLevel(int functionID,int roomId)
	{
		// Sums stored levels of all furniture in the room, so levels 2 and 3 give 5.
		if (!_d.functionDataMap.contains(functionID))
			return 0;
		var roomData = _d.functionDataMap.get(functionID).roomDataMap.get(roomId);
		var curLevel = 0;
		roomData.furnitureLevelDataMap.forEach((k,v)=>{
			curLevel += v;
		});
		return curLevel;
	}

	/// <summary> 无需前置解锁的家具等级总数 </summary>
	public int getPreUnlockCount(int roomId)
	{
		// Counts every level of furniture whose preUnlockLevelID is empty, read from config only.
		var roomCfg = GPersonalAdventureRoomConfig.getG(roomId);
		var unlockEd = 0;
		for (int i = 0, len = roomCfg.furnitureIds.Length; i < len; i++)
		{
			var fuConfig = GPersonalAdventureFurnitureConfig.getG(roomCfg.furnitureIds[i]);
			if (fuConfig.preUnlockLevelID.Length == 0)
			{
				unlockEd += fuConfig.levelUpId.Length;
			}
		}

		return unlockEd;
	}
	
	/// <summary> 请求家具升级 </summary>
	public void furnitureLevelUp(int functionID,int roomID, int furnitureID)
	{
		// Sends the request without checks; CheckCanLevelUp holds them, and the result returns
		// through onRefreshPersonalAdventureFurnitureLevel.
		PersonalAdventureFurnitureLevelUpRequest.create(functionID,roomID, furnitureID).send();
	}

	/// <summary> 升级时判断是否达到升级要求 </summary>
	public bool CheckCanLevelUp(int functionID,int roomID, int furnitureID)
	{
		// Checks run in order: online, function data, room level requirement, target level (1 for
		// new furniture, else current plus one), max level, room-level gap, currency. It also
		// stores beforeRoomLevel, which the level refresh compares against. Example: room level 2
		// and furniture at 3 gives target 4, above 2 + 1, so it is rejected.
		if (!HGameC.player.hsystem.checkOnline(true))
			return false;
		
		//先判断有没有功能数据
		if (!_d.functionDataMap.contains(functionID))
		{
			return false;
		}

		var functionData = _d.functionDataMap.get(functionID);
		var roomData = functionData.roomDataMap.get(roomID);
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomID);
		if(roomConfig.unlockLevel > hme.hrole.getNormalLeveLevel())
			return false;

		int level = 1;
		if (!roomData.furnitureLevelDataMap.contains(furnitureID))
		{
			if (!canFurnitureUnlock(functionID, roomID, furnitureID))
				return false;
		}
		else
		{
			level = roomData.furnitureLevelDataMap.get(furnitureID) + 1;
		}

		var fConfig = GPersonalAdventureFurnitureConfig.getG(furnitureID);
		if (level > fConfig.levelUpId.Length)
		{
			return false;
		}
		
		//升级前房间等级
		beforeRoomLevel = getRoomCurLevel(functionID,roomID);
		if (level > beforeRoomLevel + 1)
		{
			me.warnLog("个人冒险家具升级时，家具等级不能超过当前房间等级", functionID, roomID, furnitureID, level, beforeRoomLevel);
			return false;
		}

		var levelConfig = GPersonalAdventureLevelUPConfig.getG(fConfig.levelUpId[level - 1]);

		var funConfig = GPersonalAdventureFunctionConfig.getG(functionID);
		
		// When currency is short the player is routed to the main level and the furniture UI is
		// refreshed once that screen hides; the level-up is still refused.
		if (!hme.hrole.hasCurrency(funConfig.currencyType, levelConfig.currencyCost))
		{
			// 不足时弹 主场景家园升级
			hme.hrole.enterMainLevel(null, () =>
			{
				HGameUI.enterLevel.setHideOverCall(() =>
				{
					HGameUI.personalAdventureRoom.RefreshFurnitureUI(roomID, furnitureID);
				});
			} );
			return false;
		}

		return true;
	}

	/// <summary> 合集二，第个小房间是否能领取奖励检验 roomID==0==判断大房间是否有奖励领取</summary>
	public bool CheckCanReceiveReward(int functionID,int roomID)
	{
		// A room id with data checks that room; any id without data, such as 0, ORs the result
		// over every room of the function.
		if (!_d.functionDataMap.contains(functionID))
		{
			return false;
		}
		
		bool canReceive = false;
		var functionData = _d.functionDataMap.get(functionID);
		if (functionData.roomDataMap.contains(roomID))
		{
			var roomData = functionData.roomDataMap.get(roomID);
			canReceive = hasReceiveRoomReward(functionID,roomID, roomData);
		}
		else
		{
			functionData.roomDataMap.forEach((k,v)=>
			{
				// Putting the call before || evaluates every room rather than stopping at the
				// first true.
				canReceive = hasReceiveRoomReward(functionID,k, v) || canReceive;
			});
		}
		
		return canReceive;
	}

	/// <summary> 合集二，第个小房间领取奖励，roomID=0 则领取大房间（所有小房间）的奖励 </summary>
	public bool receiveReward(int functionID,int roomID, bool isShowTips = true)
	{
		// On refusal the tip is LteCantReceive only for a single room whose reward value is
		// positive, otherwise LteCantReceive2, shown for 1200 when allowed. On success the request
		// is sent and its result comes back through onRefreshPersonalAdventureRoomCD.
		if (!HGameC.player.hsystem.checkOnline(true))
			return false;
		
		if (!_d.functionDataMap.contains(functionID))
			return false;
		
		if (!CheckCanReceiveReward(functionID, roomID))
		{
			string text;
			if (roomID == 0)
			{
				text = GTextEnum.LteCantReceive2;
			}
			else if (getRoomReward(functionID, roomID).value > 0)
			{
				text = GTextEnum.LteCantReceive;
			}
			else
			{
				text = GTextEnum.LteCantReceive2;
			}

			if (isShowTips)
			{
				HGameUI.getTips().showText(text, Vector3.zero, 1200);
			}
			
			return false;
		}

		// 如果不是看广告的则需要刷新倒计时
		if (!_isShowAdAndReceiveReward)
		{
			hme.hrole.delayRefreshCoin.reStart();
		}
		
		PersonalAdventureReceiveRewardRequest.create(functionID, roomID).send();
		return true;
	}

	// 是否有可领取的奖励（采矿场收金币、大房间货币、家具设定相当时间没收集后产生的额外奖励）
	private bool hasReceiveRoomReward(int functionID,int roomID, PersonalAdventureRoomData roomData)
	{
		// 收金币的计时由 爱宠小屋一起计算，而不是个人冒险
		if (hme.personalAdventure.IsHarvestCoin(roomID))
		{
			// The coin room skips the level, unlock and cooldown checks below.
			return hme.building.hasBranchCoin();
		}
		
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomID);
		if (roomConfig == null)
		{
			Ctrl.localLogError("不存在的个人冒险房间表配置， id is " + roomID);
			return false;
		}

		// 1.需满足一个可以获取资源收集的房间解锁条件，房间等级够且没进剧情倒计时
		if(roomConfig == null || roomConfig.unlockLevel > hme.hrole.getNormalLeveLevel())
			return false;

		// 2.该房间需完全解锁才可收集
		if (!IsUnlockAll(functionID,roomID))
		{
			return false;
		}
		
		// 3.到点且大于零 可收集资源
		var roomLimit = getRoomReward(functionID, roomID);
		var nowTime = me.getTimeMillis();
		if (roomLimit.value <= 0 || nowTime < roomData.cdStartTime + roomLimit.key * 1000)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Gives level 1 to each configured furniture that has no data yet and no prerequisites.
	/// </summary>
	private void checkFurnitureUnlock(int functionID,int roomId)
	{
		var roomData = _d.functionDataMap.get(functionID).roomDataMap.get(roomId);
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomId);
		for (int i = 0; i < roomConfig.furnitureIds.Length; i++)
		{
			var furId = roomConfig.furnitureIds[i];
			if (!roomData.furnitureLevelDataMap.contains(furId) &&
			    GPersonalAdventureFurnitureConfig.getG(furId).preUnlockLevelID.Length == 0)
			{
				unlockFurnitureLevel(functionID,roomId,furId, 1);
			}
		}
	}

	/// <summary>
	/// level must be between 1 and the furniture's levelUpId length, since levelUpId[level - 1] is
	/// added to the cache. Only a first level logs the acquisition and dispatches
	/// PersonalAdventure_8.
	/// </summary>
	private void unlockFurnitureLevel(int functionID,int roomID, int furnitureID, int level)
	{
		_d.functionDataMap.get(functionID).roomDataMap.get(roomID).furnitureLevelDataMap.put(furnitureID, level);
		
		var fConfig = GPersonalAdventureFurnitureConfig.getG(furnitureID);
		funcRoomFurnitureMap.get(functionID).get(roomID).add(fConfig.levelUpId[level - 1]);

		// 解锁的时候级别是1
		if (level == 1)
		{
			EventTracker.Instance().Add("furniture_ID", furnitureID).LogEvent("LTE_furniture_get");
			EventTracker.Instance().Add("furniture_id", furnitureID).LogEventThinkData("lte_furniture_get");
			
			
			Singleton<PersonalAdventureControl>.Instance.FurnitureUnlock();
			me.dispatch(GameEventType.PersonalAdventure_8);
		}
	}

	/// <summary> 刷新家具级别 </summary>
	public void onRefreshPersonalAdventureFurnitureLevel(int functionID,int roomId, int furnitureId, int level)
	{
		// Server-confirmed level: applied through unlockFurnitureLevel, then reported to the
		// control and logged.
		if (!_d.functionDataMap.contains(functionID))
		{
			return;
		}
		
		unlockFurnitureLevel(functionID,roomId,furnitureId, level);
		
		var rConfig = GPersonalAdventureRoomConfig.getG(roomId);
		var fConfig = GPersonalAdventureFurnitureConfig.getG(furnitureId);
		
		int roomId1 = rConfig.roomId;
		int groupId = fConfig.groupId;
		int levelId = fConfig.levelUpId[level - 1];
		Singleton<PersonalAdventureControl>.Instance.FurnitureLevelUp(roomId1, groupId, levelId);
		
		var levelConfig = GPersonalAdventureLevelUPConfig.getG(levelId);
		
		// 消耗类型
		var id = GPersonalAdventureFunctionConfig.getG(functionID).currencyType;
		// 消耗数量
		var id2 = levelConfig.currencyCost;
		// 剩余数量
		var id3 = me.role.getCurrency(id);
		
		EventTracker.Instance().Add("furniture_ID",furnitureId).Add("level_result",level).Add("levelup_consume",id+","+id2).Add("remain_currency",id3.ToString())
			.Add("furniture_realID",levelId)
			.LogEvent("LTE_furniture_levelup");
		EventTracker.Instance().Add("room_id", roomId).Add("furniture_id", furnitureId)
			.Add("furniture_level", level).Add("item_id", GCurrencyConfig.getG(id).bindItemID).Add("item_num", id2)
			.Add("remain_clover_num_before", hme.hrole.getCurrency(CurrencyType.LiCao) + (id==CurrencyType.LiCao? id2 : 0))
			.Add("furniture_real_id",levelId)
			.LogEventThinkData("lte_furniture_level_up");
		// 活动货币消耗
		if (id == CurrencyType.LiCao && id2 >= 1)
		{
			hme.hrole.CloverCostLog("personalAdventure", id2, id3);
		}
		
		me.dispatch(GameEventType.PersonalAdventure_7);
		// A room level above the one stored by CheckCanLevelUp means the room itself rose, which
		// clears the building's harvest cooldown.
		int towLevelNum=getRoomCurLevel(functionID, roomId);
		//记录升级前等级用于判断是否有升级动画
		if (towLevelNum > beforeRoomLevel)
		{
			hme.building.clearHarvestCD();
			HGameC.playerUtil.ThinkDataUpdateProperty("town_gold_base");
		}
		// Example: room config roomId 3 logs event name lte_3 with value 703.
		int fbID = roomId1 + 700;
		FbEventLog.Instance.Log_fb_event(FBEventType.BTN, string.Format("lte_{0}", roomId1), fbID.ToString() ?? "");
	}

	/// <summary> 刷新cd收集 </summary>
	public void onRefreshPersonalAdventureRoomCD(int functionID,int roomId, int harvestCoin, IntIntMap currency)
	{
		if (!_d.functionDataMap.contains(functionID))
		{
			return;
		}

		// 收取意味着冷却从现在开始，则将缓存的时间清除，因为会根据此缓存变量检测红点
		if (!IsHarvestCoin(roomId))
		{
			// Zeroing first lets the loop below store the earliest ready time from scratch.
			_minReceiveTime = 0;
		}

		var fData = _d.functionDataMap.get(functionID);
		var now = me.getTimeMillis();
		fData.roomDataMap.forEach((k,v)=>
		{
			if (roomId == 0 || roomId == k)
			{
				var key = getRoomReward(functionID, k).key;
				var reward = getRoomReward(functionID, k);
				if (reward.value > 0 && now >= v.cdStartTime + key * 1000L)
				{
					v.cdStartTime = now;
				}
			}

			if (!IsHarvestCoin(k))
			{
				// Schedules a red-dot refresh at the room's next ready time; the earliest
				// time wins.
				long readyTime = v.cdStartTime + getRoomReward(functionID, k).key * 1000L;
				if (_minReceiveTime == 0 || readyTime < _minReceiveTime)
				{
					_minReceiveTime = readyTime;
				}
			}
		});
		
		// 处理 大房间收获的金币 则是时到点后一键收取的，
		if (harvestCoin != 0)
		{
			// Adds harvested coin into the caller's map, so the shown list and the logs include
			// it.
			currency.addValue(CurrencyType.Gold, harvestCoin);
			IsReceiveHarvestCoin = true;
		}

		// 为展示领取的物品
		var list = new SList<ItemData>();
		// Each currency becomes an ItemData through its bound item id for display.
		currency.forEach((k,v)=>
		{
			var cConfig = GCurrencyConfig.getG(k);
			var data = new ItemData();
			data.id = cConfig.bindItemID;
			data.num = v;
			list.add(data);
		});
		
		// 缓存广告奖励 预计清盘的时候需要清缓存
		if (_adAndReceiveItemCache != null)
		{
			// Ad-cached items are merged into the displayed list before it is dispatched.
			AddAdCacheRewardNum(list);
		}
		
		if (_isShowAdAndReceiveReward)
		{
			// Both branches dispatch the same list; the ad branch also ends the ad flow and
			// empties its cache.
			_isShowAdAndReceiveReward = false;
			_adAndReceiveItemCache.clear();
			// 发出物品
			me.dispatch(GameEventType.PersonalAdventure_9, list);
		}
		else
		{
			// 发出物品
			me.dispatch(GameEventType.PersonalAdventure_9, list);
		}

		currency.forEach((k,v)=>
		{
			// Only gold splits out the building's prosperity share in the logs.
			var prosperityReward = 0;
			if (k == CurrencyType.Gold)
			{
				prosperityReward = hme.building.prosperityLvCoin();
			}
			
			
			var str = $"{k}:{v}";
			
			EventTracker.Instance().Add("reward_num", str).Add("reward_type", k)
				.Add("total_num", v).Add("lte_num", v - prosperityReward)
				.Add("prosperity_num", prosperityReward)
				.LogEvent("LTE_reward");
			EventTracker.Instance().Add("item_id", GCurrencyConfig.getG(k).bindItemID).Add("item_num", v)
				.Add("reward_prosperity_num",prosperityReward)
				.LogEventThinkData("lte_reward");
		});
		
		// 更新（个人冒险）小镇刷新
		me.dispatch(GameEventType.PersonalAdventure_0);
		// 更新暴走红点
		GameC.redPoint.refreshOne(RedPointType.PersonalAdventure);
	}
	
	private void SetMinReceiveTime(long rewardTime)
	{
		// Turns a cooldown in seconds into an absolute time and keeps the earliest. Example: now
		// 10000 ms and 60 s gives 70000 ms.
		long rewardStart = me.getTimeMillis() + rewardTime * 1000;
		if (_minReceiveTime == 0 || rewardStart < _minReceiveTime)
		{
			_minReceiveTime = rewardStart;
		}
	}

	/// <summary>各种派遣红点获取</summary>
	public bool HasRedPoint()
	{
		// 任一奖励可以收取
		bool hasRedPoint = false;
		
		//小镇奖励返还
		_d.functionDataMap.forEach((k,v)=>{
			v.roomDataMap.forEach((k1,v1)=>{
				hasRedPoint |= hasReceiveRoomReward(k,k1, v1);
			});	
		});
		
		return hasRedPoint;
	}
	
	/// <summary>是否能解锁家具</summary>
	public bool canFurnitureUnlock(int functionID,int roomId, int furnitureId)
	{
		// Every prerequisite level-up id must already be in the room's cache set; furniture with
		// none can always be unlocked.
		var fConfig = GPersonalAdventureFurnitureConfig.getG(furnitureId);
		if (fConfig.preUnlockLevelID.Length == 0)
		{
			return true;
		}
		
		bool findFlag = true;
		for (int i = 0; i < fConfig.preUnlockLevelID.Length; i++)
		{
			if (!funcRoomFurnitureMap.get(functionID).get(roomId).contains(fConfig.preUnlockLevelID[i]))
			{
				findFlag = false;
				break;
			}
		}

		return findFlag;
	}
	
	/// <summary>刷新关卡等级</summary>
	public void onRefreshPersonalAdventureRefreshLevel(int functionID,int levelLevel,int completeLevelLevelNum)
	{
		// Stored before the data check so a later openEventFunction can seed the level.
		funcLevelLevelMap.put(functionID,levelLevel);
		
		if(!_d.functionDataMap.contains(functionID))
			return;
		
		var oneData=_d.functionDataMap.get(functionID);
		oneData.levelLevel=levelLevel;
		oneData.completeLevelLevelNum=completeLevelLevelNum;
	}
	
	/// <summary> 小游戏结果 针对类型是冒险的玩法</summary>
	public void levelResult(bool pass,int adventureEnergy)
	{
		// Uses the control's current function id. A pass raises the difficulty index and completed
		// count and grants adventureEnergy in the function's currency; a failure changes nothing.
		var funID=Singleton<PersonalAdventureControl>.Instance.functionID;
		if(!_d.functionDataMap.contains(funID))
			return;
		
		var oneData=_d.functionDataMap.get(funID);
		if (oneData != null)
		{
			if (pass)
			{
				//难度等级++
				oneData.difficultyTypeOrderIndex++;
				oneData.completeLevelLevelNum ++;
				
				var fConfig=GPersonalAdventureFunctionConfig.getG(funID);
				me.role.addCurrency(fConfig.currencyType,adventureEnergy,Hotfix.ConstItemCreateWay.Fromp);
			}
		}
	}
	
	/// <summary> 获得最近一个产出cd</summary>
	public long GetCoolDown()
	{
		// Starts from the building's harvest cooldown, then keeps the earliest ready time of
		// non-coin rooms with positive value; 0 counts as no candidate, so a building value of 0
		// is replaced by the first room time.
		var cd = 0L;
		cd = hme.building.HarvestCoolDown();
		_d.functionDataMap.forEach((functionId,oneData)=>
		{
			oneData.roomDataMap.forEach((roomId, roomData)=>
			{
				// 取房间cd最近的一个时间
				if (!IsHarvestCoin(roomId))
				{
					var roomReward = getRoomReward(functionId, roomId);
					if (roomReward.value > 0)
					{
						var stTime = roomData.cdStartTime + roomReward.key * 1000;
						if (cd == 0 || stTime < cd)
						{
							cd = stTime;
						}
					}
				}
			});
		});
		return cd;
	}
	
	public void OnResetPersonalAdventureRoomCD(int functionID ,int roomID, long cdStartTime)
	{
		// Overwrites the cooldown start with the server's value and notifies only when the room
		// exists.
		if (_d.functionDataMap.contains(functionID))
		{
			var functionData = _d.functionDataMap.get(functionID);
			if (functionData.roomDataMap.contains(roomID))
			{
				functionData.roomDataMap.get(roomID).cdStartTime = cdStartTime;
				me.dispatch(GameEventType.PersonalAdventure_10);
			}
		}
	}

	public bool IsShowAdAndReceiveReward()
	{
		return _isShowAdAndReceiveReward;
	}

	/// <summary>
	/// The ad flag and an emptied cache are set before the ad shows so AddRewardCache and the
	/// cooldown refresh can find them; the function id and callback are kept for ReceiveReward.
	/// </summary>
	public void ShowAdAndReceiveReward(Action<bool> watchResultIn, int functionId)
	{
		// 先检查不能用 否则按钮的回调没办法执行 导致动画无法结束
		if (!HGameC.player.hsystem.checkOnline(true))
			return;
		
		_isShowAdAndReceiveReward = true;
		
		// 播放广告 并且在广告过程中，对于看广告赠送的金币进行缓存
		if (_adAndReceiveItemCache == null)
		{
			_adAndReceiveItemCache = new SList<ItemData>();
		}
		_adAndReceiveItemCache.clear();
		
		_functionId = functionId;
		_watchResultIn = watchResultIn;
		
		//调用广告sdk
		SdkMnager.AdsSup.ShowAd(GAEnumFrom.Character, null);
	}

	public void AddRewardCache(SList<ItemData> rewards,Action vipAction)
	{
		// Needs ShowAdAndReceiveReward to have created the cache first; the VIP action is only
		// stored here.
		_adAndReceiveItemCache.addAll(rewards);
		_vipAction = vipAction;
	}

	public void ReceiveReward()
	{
		// Claims the combined reward (room 0). Success shows the harvest-coin panel after item
		// display hides; failure ends the ad flow. The callback receives true either way.
		if (receiveReward(_functionId, 0))
		{
			HGameUI.awesomeItem.addHideOverCall(() =>
			{
				HGameUI.gameOuter.ShowHarvestCoinFrom();
			});
		}
		else
		{
			_isShowAdAndReceiveReward = false;
			_adAndReceiveItemCache?.clear();
		}

		_watchResultIn?.Invoke(true);
	}

	private void AddAdCacheRewardNum(SList<ItemData> sList)
	{
		// Cached amounts are added to every matching id in sList, and unmatched items are
		// appended. Example: list {gold 50} with cache {gold 20, gem 5} becomes {gold 70, gem 5}.
		var tempList = new SList<ItemData>();
		_adAndReceiveItemCache.forEach((cacheData)=>
		{
			var isHad = false;
			sList.forEach((itemData)=>
			{
				if (cacheData.id == itemData.id)
				{
					itemData.num += cacheData.num;
					if (!isHad)
					{
						isHad = true;
					}
				}
			});

			// 没有则先缓存后面添加进去
			if (!isHad)
			{
				tempList.add(cacheData);
			}
		});

		if (tempList.Count > 0)
		{
			sList.addAll(tempList);
		}
	}

	public int GetDifficultyTypeOrderIndex(int functionId)
	{
		if (_d.functionDataMap.contains(functionId))
		{
			return _d.functionDataMap.get(functionId).difficultyTypeOrderIndex;
		}

		return 0;
	}

	public bool CheckFirstRoomOpen(int functionId)
	{
		if (_d.functionDataMap.contains(functionId))
		{
			var funConfig = GPersonalAdventureFunctionConfig.getG(functionId);
			return IsRoomUnLock(functionId, funConfig.firstRoomID);
		}

		return false;
	}

	/// <summary>获得房间等级</summary>
	public int getRoomCurLevel(int functionId,int roomId)
	{
		// Returns -1 for missing data or config and for a room with no furniture.
		if(_d?.functionDataMap==null ||  !_d.functionDataMap.contains(functionId))
			return -1;
		
		var fData = _d.functionDataMap.get(functionId);
		if(fData?.roomDataMap==null ||  !fData.roomDataMap.contains(roomId))
			return -1;
		var roomData = fData.roomDataMap.get(roomId);
		
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomId);
		if (roomConfig == null)
			return -1;
		// If any furniture is below max, the result is the lowest such level; if all are at max,
		// it is the highest level. Example: levels 3 (max 3), 1 (max 4), 2 (max 4) give 1; all
		// maxed at 3 and 5 give 5.
		var maxLevel = -1; 
		var notMaxMinLevel = -1; // 注意 最大等级是-1
		for (int i = 0; i < roomConfig.furnitureIds.Length; i++)
		{
			var fid = roomConfig.furnitureIds[i];
			var fConfig = GPersonalAdventureFurnitureConfig.getG(fid);
			var maxLevelF = fConfig.levelUpId.Length;
			var curLevel = roomData.furnitureLevelDataMap.get(fid);
			var tNotMaxLevel = maxLevelF == curLevel ? -1 : curLevel;
			if (maxLevel == -1)
			{
				notMaxMinLevel = tNotMaxLevel;
				maxLevel = curLevel;
			}
			else
			{
				if (notMaxMinLevel == -1)
				{
					// 如果都是满级则统计当前最大级别
					if (tNotMaxLevel == -1)
					{
						if (maxLevel < curLevel)
						{
							maxLevel = curLevel;
						}
					}
					else
					{
						maxLevel = curLevel;
						notMaxMinLevel = tNotMaxLevel;
					}
				}
				else
				{
					// 如果都非满级则统计最小级别
					if (tNotMaxLevel != -1)
					{
						if (curLevel < maxLevel)
						{
							maxLevel = curLevel ;
						}
					}
				}
			}
		}
		return maxLevel;
	}

	public int roomCoinReward()
	{
		// Sums, per room of the main function, the first curLevel entries of levelCoin. Example:
		// levelCoin [5, 10, 20] at level 2 gives 15; level -1 gives 0.
		var functionData = _d.functionDataMap.get(FunctionType.PersonalAdventure);
		if (functionData == null)
		{
			return 0;
		}

		var coinData = new DIntData();
		functionData.roomDataMap.forEach((k,v)=>
		{
			var rc = GPersonalAdventureRoomConfig.getG(k);
			if (rc == null)
			{
				return;
			}
			var curLevel = getRoomCurLevel(FunctionType.PersonalAdventure, k);
			var coin = 0;
			for (int i = 0; i < rc.levelCoin.Length; i++)
			{
				if (i < curLevel)
				{
					coin += rc.levelCoin[i];
				}
			}
			coinData.value += coin;
		});

		return coinData.value;
	}

	/// <summary>
	/// Same per-room sum as roomCoinReward, listing only rooms with a positive total as room id and
	/// coin pairs.
	/// </summary>
	public SList<DIntData> GetLteHarvestCoin()
	{
		var functionData = _d.functionDataMap.get(FunctionType.PersonalAdventure);
		var rList = new SList<DIntData>();
		if (functionData == null)
		{
			return rList;
		}
		
		functionData.roomDataMap.forEach((k,v)=>
		{
			var rc = GPersonalAdventureRoomConfig.getG(k);
			var curLevel = getRoomCurLevel(FunctionType.PersonalAdventure, k);
			var coin = 0;
			for (int i = 0; i < rc.levelCoin.Length; i++)
			{
				if (i < curLevel)
				{
					coin += rc.levelCoin[i];
				}
			}

			if (coin > 0)
			{
				rList.add(DIntData.create(k,coin));
			}
		});
		
		return rList;
	}

	public IntList GetNotGoldRoomIds()
	{
		var rList = new IntList();
		// Read from config, so rooms appear whether or not the player has them.
		foreach(var v in GPersonalAdventureRoomConfig.getGDic())
		{
			if (v.currencyType != CurrencyType.Gold)
			{
				rList.add(v.id);
			}
		}

		return rList;
	}

	/// <summary>房间家具直接升至满级</summary>
	public void roomLevelUpMax(int roomID)
	{
		// Writes max levels straight into saved data rather than through unlockFurnitureLevel, so
		// the cache and unlock events are not touched; the room must exist in the function's data.
		int functionID = FunctionType.PersonalAdventure;	
		if(!_d.functionDataMap.contains(functionID))
			openEventFunction(functionID);

		var roomConfig = GPersonalAdventureRoomConfig.getG(roomID);

		PersonalAdventureRoomData roomData = _d.functionDataMap.get(functionID).roomDataMap.get(roomID);

		foreach(var t in roomConfig.furnitureIds)
		{
			var fConfig = GPersonalAdventureFurnitureConfig.getG(t);
			roomData.furnitureLevelDataMap.put(t, fConfig.levelUpId.Length);
		}
		residentProgress(roomID);
	}

	public void currencyConversion(int lteCurrencyNum,int starNum)
	{
		// Delegates the conversion to the control, then logs both amounts.
		Singleton<LteFbControl>.Instance.LteCurrencyToStar(lteCurrencyNum, starNum);
		EventTracker.Instance().Add("exchange_lte_num",lteCurrencyNum).Add("exchange_clover_num",starNum).Add("total_clover_num",hme.hrole.getCurrency(10)).LogEvent("LTE_exchange");
	}
	
	#region 小镇居民
	
	/// <summary>网络部分</summary>
	//任务刷新返回
	public void refreshResidentTaskList(int _funcid, PersonalAdventureTaskData _dataTask)
	{
		if (_dataTask == null)
		{
			Ctrl.localLogError("小镇居民 任务更新 refreshResidentTaskList ：_dataTask null");
			return;
		}
		
		if (!_d.functionDataMap.contains(_funcid))
		{
			Ctrl.localLogError("小镇居民 任务更新 _funcid == " + _funcid);
			return;
		}
		
		var _oneDate = _d.functionDataMap.get(_funcid);
		if (_oneDate == null)
		{
			Ctrl.localLogError("小镇居民 任务更新 PersonalAdventureOneData 数据错误 _funcid == " + _funcid);
			return;
		}
		
		// An empty or missing task map is replaced before storing the task.
		if (_oneDate.taskDataMap == null || _oneDate.taskDataMap.Count <= 0)
		{
			var _taskmap = new IntObjectMap<PersonalAdventureTaskData>();
			_oneDate.taskDataMap = _taskmap;
		}

		// A fresh copy is stored, including its own resident list, rather than the server object.
		PersonalAdventureTaskData _taskDate = new PersonalAdventureTaskData();
		_taskDate.initDefault();
		_taskDate.id = _dataTask.id;
		_taskDate.canAcceptTime = _dataTask.canAcceptTime;
		_taskDate.completeTime = _dataTask.completeTime;
		_taskDate.residentIdList = new IntList();
		if (_dataTask.residentIdList != null && _dataTask.residentIdList.length() > 0)
		{
			for (var _index=0; _index<_dataTask.residentIdList.length(); _index++)
			{
				_taskDate.residentIdList.add(_dataTask.residentIdList[_index]);
			}
		}
		
		_oneDate.taskDataMap.put(_taskDate.id, _taskDate);

		//激活态：派遣倒计时
		if (_dataTask.completeTime > me.getTimeMillis())
		{
			if (_dataTask.residentIdList != null && _dataTask.residentIdList.length() > 0)
			{
				Ctrl.localLog("派遣回调...._dataTask.completeTime==" + _dataTask.completeTime);
				Singleton<LteResidentSysControl>.Instance.TaskDispatchCallBack(_taskDate);
			}
		}
		else if (_dataTask.completeTime < me.getTimeMillis() && _dataTask.completeTime != -1)
		{
			//激活态：可领奖
			Ctrl.localLog("可领奖回调...._dataTask.completeTime==" + _dataTask.completeTime);
			Singleton<LteResidentSysControl>.Instance.SetNewTaskReward(_taskDate.id, GConsts.RedPointLogicJing);
			Singleton<LteResidentSysControl>.Instance.TaskAccelerateCallBack(_taskDate);
		}
		else if (_dataTask.completeTime == -1)
		{
			Ctrl.localLog("领取后回调...._dataTask.completeTime==" + _dataTask.completeTime);
			Singleton<LteResidentSysControl>.Instance.TaskCDCallBack(_taskDate);
		}
	}
	//解锁获得居民
	public void unlockResident(int _funcid, int _residentId)
	{
		if (!_d.functionDataMap.contains(_funcid))
		{
			Ctrl.localLogError("小镇居民 获得居民 _funcid == " + _funcid);
			return;
		}
		
		var _oneDate = _d.functionDataMap.get(_funcid);
		if (_oneDate == null)
		{
			Ctrl.localLogError("小镇居民 获得居民 PersonalAdventureOneData 数据错误 _funcid == " + _funcid);
			return;
		}

		var residentmap = new IntObjectMap<PersonalAdventureResidentData>
		{
		};
		PersonalAdventureResidentData _rdata;
		// When the map is empty it is replaced and a default resident is created; otherwise an
		// existing entry is reused or created.
		if (_oneDate.residentDataMap == null || _oneDate.residentDataMap.Count <= 0)
		{
			_oneDate.residentDataMap = residentmap;
			_rdata = new PersonalAdventureResidentData();
			_rdata.initDefault();
		}
		else
		{
			_rdata = _oneDate.residentDataMap.get(_residentId);
		}

		if (_rdata == null)
		{
			_rdata = new PersonalAdventureResidentData();
			_rdata.initDefault();
		}

		// Every unlock sets the resident to idle, even one already stored.
		_rdata.id = _residentId;
		_rdata.currState = GConsts.ResidentStateIdle;
		_d.functionDataMap.get(_funcid).residentDataMap.put(_residentId, _rdata);

		//解锁的时候设置红点（未见）
		Singleton<LteResidentSysControl>.Instance.SetNewResident(_residentId, GConsts.RedPointLogicJing);
		
		//居民获得回调
		Singleton<LteResidentSysControl>.Instance.ResidentGotCallBack(_residentId);
		
		EventTracker.Instance().Add("resident_id",_residentId).LogEvent("resident_get");
	}
	/// <summary>客户端自定义</summary>
	//房间未解锁时通知居民系统
	private void checkResidentIsUnLock(int functionID, PersonalAdventureOneData data)
	{
		if (!_d.functionDataMap.contains(functionID))
		{
			return;
		}

		// Each config room without data is reported to the resident system as locked.
		var families = GPersonalAdventureFunctionConfig.getG(functionID);
		for (int i = 0; i < families.roomIDs.Length; i++)
		{
			var roomConfig = GPersonalAdventureRoomConfig.getG(families.roomIDs[i]);
			if (!data.roomDataMap.contains(roomConfig.id))
			{
				Singleton<LteResidentSysControl>.Instance.ResidentUnlockCallBack(roomConfig.id);
			}
		}
	}
	
	// 家具每升一级则任务时间进度更新一次 
	private void residentProgress(int roomId)
	{
		Singleton<LteResidentSysControl>.Instance.ResidentProgressCallBack(roomId);
	}
	
	/// <summary>派遣引导判断</summary>
	public bool residentIsGuideStart()
	{
		// True only when dispatch is unlocked and the kept guide flag is still zero.
		if (Singleton<LteResidentSysControl>.Instance.CheckResidentDispatchIsUnLock && HGameC.player.system.getKeepInt(KeepType.LteResidentDispatch) == 0)
		{
			return true;
		}

		return false;
	}
	
	#endregion
}
