/*
 * Keeps per-building level data for upgradable function buildings in _d.dataMap, keyed by building
 * group id, and connects it to configs, the bag, the scene and the server. Player actions (claim
 * reward, level up, merge, exchange) are checked locally against GFunctionBuildingLevelUPConfig
 * and bag counts, then either send a request or grant the reward directly. Server callbacks
 * (onInit…, onRefresh…) update the map, drive FunctionBuildingLteController animations and
 * countdowns, and open reward popups. Cooldowns are checked by comparing cdStartTime plus
 * rewardItemCD seconds times 1000 against the current millisecond time. setData must run before
 * any method that reads _d.
 */
using System.Linq;
using GamePlus.utils;
using ShineEngine;
using UnityEngine;

/** 建筑升级Part */
public class FunctionBuildingLevelUPPart:PlayerBasePart
{
	/// <summary>
	/// Same object as the base player, cast to HPlayer for access to building, hbag, role and send.
	/// </summary>
	public HPlayer hme;

	/// <summary>
	/// Part data; dataMap maps building group id to that building's current level and cooldown
	/// start.
	/// </summary>
	private FunctionBuildingLevelUPPartData _d;

	/// <summary>
	/// Buildings queued for the level-up animation; filled by onInitFunctionBuildingLevelUP and
	/// emptied by the animation's completion callback or by dispose.
	/// </summary>
	private ShineEngine.SList<FunctionBuildingLevelUPOneData> rewardBuildingList = new SList<FunctionBuildingLevelUPOneData>();

	/// <summary>
	/// Rebuilt by lteCompensate: per item id, one count for each owned building at its current
	/// level plus the count held in the bag.
	/// </summary>
	public IntIntMap CompensateItemNumMap = new IntIntMap();

	/// <summary>
	/// Holds the data most recently passed to onInitFunctionBuildingLevelUP.
	/// </summary>
	public FunctionBuildingLevelUPOneData cacheOneData;

	private FunctionBuildingLteController _controller => Singleton<FunctionBuildingLteController>.Instance;

	/// <summary>
	/// Set by onRefreshFunctionBuildingLevelUPLevel so the next onRefreshFunctionBuildingLevelUPCD
	/// skips its reward notice; that call then clears it.
	/// </summary>
	private bool m_isLevelUp;

	/// <summary>
	/// Set by ReceiveReward before claiming; ReceiveAllBuilding passes false so one combined 680
	/// dispatch replaces the per-building notices.
	/// </summary>
	private bool _needAddItemNotice;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// Throws InvalidCastException if the player is not an HPlayer.
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(FunctionBuildingLevelUPPartData)data;
	}

	public FunctionBuildingLevelUPPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new FunctionBuildingLevelUPPartData();
	}

	public override void init()
	{

	}

	public override void dispose()
	{
		rewardBuildingList.clear();
	}

	public override void afterReadData()
	{
	}

	/// <summary>
	/// 构造
	/// </summary>
	public override void construct()
	{
		// The handler casts the event argument to an int item id.
		me.addListener(70,OnItemRefresh);
	}
    
	protected override void beforeMakeData()
	{

	}

	//功能开启
	public override void onFunctionOpen(int id)
	{
	}

	//功能关闭
	public override void onFunctionClose(int id)
	{
	}

	/** 按钮对应玩家数据 */
	public void onInitFunctionBuildingLevelUP(FunctionBuildingLevelUPOneData oneData)
	{
		// put replaces any earlier entry with the same id, so re-initialising a building
		// overwrites its level data.
		_d.dataMap.put(oneData.id,oneData);
		cacheOneData = oneData;
		rewardBuildingList.add(oneData);
		_controller.IsPlay = false;

		//赌王统计
		GamePlus.Analysis.EventTracker.Instance().Add("buildingID", oneData.id).Add("building_LevelId", oneData.level).LogEvent("building_level_up");

		//Thinking
		GamePlus.Analysis.EventTracker.Instance().Add("building_id", oneData.id).Add("building_level", oneData.level).LogEventThinkData("building_level_up");

		// Signals listeners only after the map, cache and animation queue have been updated.
		me.dispatch(577, null);
	}

	public void PlayBuildingLevelUpAnim()
	{
		// The controller gets the queue plus StartBuildingLevelUp as a per-building callback; the
		// queue is cleared only in the completion lambda.
		_controller.PlayBuildingLevelUpAnim(rewardBuildingList,StartBuildingLevelUp,()=>{
			rewardBuildingList.clear();
			});
	}

	/** 对应玩家数据 */
	public void onRefreshFunctionBuildingLevelUPCD(int id)
	{
		_controller.RefreshDownTime(_d.dataMap[id]);
		// A notice is shown only for a plain claim: not right after a level-up, and only when the
		// caller asked for it.
		if (!m_isLevelUp && _needAddItemNotice)
		{
			GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(id,_d.dataMap[id].level);
			// Heritage buildings pay coins from HarvestCoin through OnharvestFinish; other
			// buildings with a reward item send that fixed item and amount as event 680. If
			// neither applies, no notice is shown.
			if (config.heritageCD>0) {
				SList<ItemData> itemList = new SList<ItemData>();
				ItemData itemData =new ItemData ();
				long addNum = hme.building.HarvestCoin();
				itemData.id = 100001;
				itemData.num = (int)addNum;
				itemList.add (itemData);
				hme.building.OnharvestFinish (itemList,true,0);
			} else if (config.rewardItemID.key > 0)
			{
				SList<ItemData> itemList =new SList<ItemData>();
				ItemData itemData = new ItemData();
				itemData.id = config.rewardItemID.key;
				itemData.num = config.rewardItemID.value;
				itemList.add(itemData);

				hme.dispatch(680,itemList);
			}
		}
		// Reset on every call so a level-up suppresses only one notice.
		m_isLevelUp = false;
		// Closes the build panel if it is open, after any reward handling.
		if (HGameUI.buildClass.isShow)
		{
			HGameUI.buildClass.OnClickBtnClose();
		}
	}

	public void onRefreshFunctionBuildingLevelUPLevel(int id, int level)
	{
		_d.dataMap[id].level = level;
		m_isLevelUp=true;
		// With cdStartTime at 0, the cooldown check becomes 0 + rewardItemCD*1000 <= now, which is
		// true at any real clock time. For example, a CD of 3600 needs 3,600,000 ms, so the reward
		// is claimable at once after a level-up.
		_d.dataMap[id].cdStartTime = 0;
		// Starts the upgrade visuals before the countdown is refreshed with the new level's data.
		StartBuildingLevelUp(id,level);
		_controller.RefreshDownTime(_d.dataMap[id]);
	}

	public void StartBuildingLevelUp(int groupId,int level)
	{
			// Resolves level config to buildItemID, then to the building item config and its
			// roomId, then to the room entity in the scene.
			GBuildingItemConfig buildingConfig =GBuildingItemConfig.getG(GFunctionBuildingLevelUPConfig.getG(groupId,level).buildItemID);
			RoomEntity room =Singleton<BuildNewControl>.Instance.GetRoomEntityById(buildingConfig.roomId);
			int roomId = buildingConfig.roomId;

			GamePlus.Analysis.EventTracker.Instance().Add("building_id", groupId).Add("building_LevelId", level).LogEvent("building_levelup");

			// Passes the previous model id so the controller can swap the old model for the new
			// one.
			_controller.StartBuildingLevelUp(room,GetLastBuildItem(roomId,groupId,level),groupId,level);
	}

	public void onRefreshFunctionBuildingMerge(int id,int level,int number)
	{
		// With no config for level+1 (max level) no popup opens, but event 570 is still dispatched
		// with {id, level}.
		GFunctionBuildingLevelUPConfig nextOne =GFunctionBuildingLevelUPConfig.getG(id,level+1);
		if (nextOne != null)
		{
			SList<ItemData> list=new SList<ItemData>();
			ItemData itemData=new ItemData();
			itemData.id=nextOne.itemID;
			itemData.num=number;
			list.add(itemData);
			HGameUI.awesomeItem.Open(true,list,false,221);
		}

		me.dispatch(570,new int[]{id,level});
	}

	public void onRefreshFunctionBuildExchangeStar(int id, int level, int number)
	{
		GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(id,level);
		GCurrencyConfig currencyConfig = GCurrencyConfig.getG(10);
		SList<ItemData> list=new SList<ItemData>();
		ItemData itemData=new ItemData();
		itemData.id= currencyConfig.bindItemID;
		// Amount is number times toStar; for example 3 converted with toStar 5 gives 15 of
		// currency 10's bound item.
		itemData.num= number * config.toStar;
		list.add(itemData);
		HGameUI.awesomeItem.Open(true,list,false,221);
		me.dispatch(571,null);
	}

	/** 领取奖励 */
	public void receiveReward(int id)
	{
		if(!_d.dataMap.contains(id))
		{
			me.warnLog("领取功能建筑奖励时，还没有初始化过",id);
			return;
		}

		FunctionBuildingLevelUPOneData oneData=_d.dataMap[id];
		GFunctionBuildingLevelUPConfig config=GFunctionBuildingLevelUPConfig.getG(id,oneData.level);

		long now=me.getTimeMillis();
		// rewardItemCD is in seconds. For example cdStartTime 1,000,000 and CD 60 allows a claim
		// once now is at least 1,060,000.
		if(now<oneData.cdStartTime+config.rewardItemCD*1000)
		{
			me.warnLog("领取功能建筑升级奖励时，cd还未到",id,oneData.cdStartTime);
			return;
		}

		long num = 0;

		// The cooldown restarts before the reward is granted. If neither reward branch applies,
		// num stays 0 but the cooldown is still reset and the claim is still logged.
		oneData.cdStartTime=now;

		if (config.heritageCD>0) {
			num = hme.building.HarvestCoin ();
			hme.role.addCurrency (1, num, 221);
		} else if (config.rewardItemID.key > 0) {
			num = config.rewardItemID.value;
			me.bag.addItem (config.rewardItemID.key, (int)num, 221);
		}

		// Reuses the server-refresh path for the optional notice, the countdown refresh and
		// closing the build panel.
		onRefreshFunctionBuildingLevelUPCD(id);

		//离线处理
		ReceiveFunctionBuildingLevelUpRewardCWData offlineData=new ReceiveFunctionBuildingLevelUpRewardCWData();
		offlineData.id=id;
		GameC.offline.addOfflineWork(offlineData);

		//赌王统计
		int rewardID = config.rewardItemID.key;
		GamePlus.Analysis.EventTracker.Instance().Add("rewardID", rewardID).LogEvent("building_reward");

		//Thinking
		GamePlus.Analysis.EventTracker.Instance().Add("item_id", config.rewardItemID.key).Add("item_num", num).LogEventThinkData("building_reward");

		// The log entry uses rewardItemID.key even when the heritage coin branch paid out.
		SList<ItemData> lists = new SList<ItemData>();
		ItemData itemData=new ItemData();
		itemData.id= config.rewardItemID.key;
		itemData.num= (int)num;
		lists.add(itemData);
		GamePlusLog.Instance.LogReward(lists,"collect_building",0);
	}

	/** 升级 */
	public void buildingLevelUp(int id)
	{
		if(!_d.dataMap.contains(id))
		{
			me.warnLog("升级功能建筑奖励时，还没有初始化过",id);
			return;
		}

		FunctionBuildingLevelUPOneData oneData=_d.dataMap[id];
		// A null next config means the building is already at max level.
		GFunctionBuildingLevelUPConfig nextOneConfig=GFunctionBuildingLevelUPConfig.getG(id,oneData.level+1);

		if(nextOneConfig==null)
		{
			me.warnLog("升级功能建筑时，不存在下一个等级",id,oneData.level+1);
			return;
		}

		GFunctionBuildingLevelUPConfig config=GFunctionBuildingLevelUPConfig.getG(id,oneData.level);

		// An upgrade consumes the item tied to the current level.
		int num=me.bag.getItemNum(config.itemID);

		// Passes once the bag holds levelUpNeedNum − 1 items, e.g. 4 when 5 are needed;
		// HasBuildingLevelUpRedPoint uses the same threshold.
		if(num<nextOneConfig.levelUpNeedNum-1)
		{
			me.warnLog("升级功能建筑时，所需数量不足",num,nextOneConfig.levelUpNeedNum);
			return;
		}
		//赌王统计
		GamePlus.Analysis.EventTracker.Instance().Add("buildingID", id).Add("building_LevelId", (oneData.level + 1)).LogEvent("building_level_up");

		//Thinking
		GamePlus.Analysis.EventTracker.Instance().Add("building_id", id).Add("building_level", (oneData.level + 1)).LogEventThinkData("building_level_up");

		// No local state changes here; the new level arrives through
		// onRefreshFunctionBuildingLevelUPLevel.
		FunctionBuildingLevelUPRequest.create(id).send();
	}

	/** 合成 */
	public void buildingMerge(int id,int level,int number)
	{
		// Unlike the other actions, this does not require the building to be in dataMap; it works
		// on the level passed in.
		GFunctionBuildingLevelUPConfig nextOneConfig=GFunctionBuildingLevelUPConfig.getG(id,level+1);

		if(nextOneConfig==null)
		{
			me.warnLog("合成功能建筑时，不存在下一个等级",id,level+1);
			return;
		}

		GFunctionBuildingLevelUPConfig config=GFunctionBuildingLevelUPConfig.getG(id,level);
		int num=me.bag.getItemNum(config.itemID);
		// For example, merging 2 when levelUpNeedNum is 3 needs 6 of the level's itemID.
		int needNum = nextOneConfig.levelUpNeedNum * number;
		if(num<needNum)
		{
			me.warnLog("合成功能建筑时，所需数量不足",number,num,needNum);
			return;
		}
		FunctionBuildingMergeRequest.create(id,level,number).send();
	}

	public void buildingExchangeStar(int id,int level,int number)
	{
		if(!_d.dataMap.contains(id))
		{
			me.warnLog("功能建筑转换四叶草时，还没有初始化过",id);
			return;
		}

		FunctionBuildingLevelUPOneData oneData=_d.dataMap[id];

		// Exchange is allowed only at max level, that is, when no config exists for the next
		// level.
		if(GFunctionBuildingLevelUPConfig.getG(id,oneData.level+1)!=null)
		{
			me.warnLog("功能建筑转换四叶草时，功能建筑未满级",id,oneData.level);
			return;
		}

		// The item checked belongs to the passed level, not the building's current level.
		GFunctionBuildingLevelUPConfig config=GFunctionBuildingLevelUPConfig.getG(id,level);
		int num=me.bag.getItemNum(config.itemID);
		// Accepts 1 to the bag count inclusive; zero, negative or excess amounts are rejected.
		if(number <= 0 || number > num)
		{
			me.warnLog("功能建筑转换四叶草时，需要转换的数量为0或大于当前背包内存在的数量",id,num,number);
			return;
		}
		FunctionBuildingExchangeStarRequest.create(id,level,number).send();
	}

	/** 刷新时间 */
	public void TickDownTime(){
		// Refreshes every building's countdown, including ones that are not cooling down.
		_d.dataMap.forEachValue (
			oneData =>
			{
				_controller.RefreshDownTime(oneData);
			});
	}

	/** 清空时间 */
	public void ClearDownTime ()
	{
		_controller.ClearDownTime();
	}

	//-----------------------------工具方法-----------------

	/** 是否已解锁 */
	public bool IsUnLock(int id)
	{
		return _d.dataMap.contains(id);
	}

	public FunctionBuildingLevelUPOneData GetLevelUpDataById(int id)
	{
		return _d.dataMap[id];
	}

	public bool IsCanReward(int id)
	{
		FunctionBuildingLevelUPOneData data= GetLevelUpDataById(id);
		if(data==null)
		{
			return false;
		}

		GFunctionBuildingLevelUPConfig config=GFunctionBuildingLevelUPConfig.getG(id,data.level);
		// A heritage building with a nonzero cdStartTime stays unclaimable until a level-up resets
		// cdStartTime to 0.
		if (config.heritageCD > 0 && data.cdStartTime>0)
		{
			return false;
		}
		// Uses DateControl time, while receiveReward uses me.getTimeMillis for its own check.
		return data.cdStartTime+config.rewardItemCD*1000<=DateControl.getCurrentTimeMillis();
	}

	public bool CheckCanReceiveReward()
	{
		return _d.dataMap.getKeySet().Any(IsCanReward);
	}

	private int GetLastBuildItem(int roomId,int groupId,int level)
	{
		int result = -1;
		if (level == 1)
		{
			// Level 1 has no previous level config, so the old model comes from the room's group
			// config.
			result = GBuildingItemGroupConfig.getG(roomId, groupId).oldBuildItem;
		}
		else
		{
			result = GFunctionBuildingLevelUPConfig.getG(groupId, level - 1).buildItemID;
		}
		return result;
	}

	public void ReceiveReward(int id, bool needAddItemNotice = true)
	{
		// The flag persists until the next ReceiveReward call.
		_needAddItemNotice = needAddItemNotice;
		receiveReward(id);
		HGameUI.sceneTips.HideFbTip(id);
	}

	public void RefreshSceneTipsIcon ()
	{
		// Buildings whose scene entity or game object is missing are skipped, so their tip keeps
		// its previous state.
		_d.dataMap.forEachValue(oneData =>
		{
			GFunctionBuildingLevelUPConfig gConfig = GFunctionBuildingLevelUPConfig.getG(oneData.id,oneData.level);
			BuildItemEntity itemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(gConfig.buildItemID);
			if (itemEntity != null && itemEntity.gameObject != null)
			{
				if (IsCanReward(oneData.id))
				{
					HGameUI.sceneTips.RefreshComponent<BuildingLevelUpComponent>(oneData.id, oneData.level, itemEntity.gameObject);
					HGameUI.sceneTips.SetBuildingLevelUpVisible(oneData.id, true);
				}
				else
				{
					HGameUI.sceneTips.SetBuildingLevelUpVisible (oneData.id, false);
				}
			}
		}
		);
	}

	/// <summary>
	/// 建筑是否解锁
	/// </summary>
	/// <param name="itemId"></param>
	/// <returns></returns>
	public bool IsBuildItemUnLock(int itemId)
	{
		GBuildingItemConfig gItemConfig = GBuildingItemConfig.getG(itemId);
		if (gItemConfig == null)
			return false;
		// The item config's itemIndex is used as the dataMap key.
		FunctionBuildingLevelUPOneData oneData = _d.dataMap[gItemConfig.itemIndex];
		if (oneData == null)
			return false;
		GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level);
		if (config == null)
			return false;
		// True only for the current level's model, so models from earlier levels return false.
		return config.buildItemID == itemId;
	}

	/// <summary>
	/// 倒数列表
	/// </summary>
	/// <returns></returns>
	public LongSet FbCountdown()
	{
		LongSet result = new LongSet();
		long curTime = me.getTimeMillis();
		foreach (FunctionBuildingLevelUPOneData oneData in _d.dataMap)
		{
			GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level);
			if (config.rewardItemCD > 0)
			{
				// Remaining milliseconds; buildings whose cooldown has ended or has no
				// rewardItemCD are left out.
				long endTime = oneData.cdStartTime + config.rewardItemCD * 1000 - curTime;
				if (endTime > 0)
				{
					result.add(endTime);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// 获取cd
	/// </summary>
	/// <returns></returns>
	public long GetCoolDown()
	{
		if (_d.dataMap.Count <= 0)
			return long.MaxValue;
		long result = 0L;
		foreach (FunctionBuildingLevelUPOneData oneData in _d.dataMap)
		{
			GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level);
			if (config.rewardItemCD > 0)
			{
				// This is an absolute end time, not time remaining; the smallest one wins, e.g.
				// ends at 5000 and 3000 give 3000.
				long endTime = oneData.cdStartTime + config.rewardItemCD * 1000;
				if (endTime > 0 && (result == 0L || endTime < result))
				{
					result = endTime;
				}
			}
			else if (config.heritageCD > 0 && oneData.cdStartTime<=0)
			{
				// Any unclaimed heritage building forces the result to 1, since no positive
				// endTime is below 1. With no matching building the result stays 0.
				result = 1;
			}
		}

		return result;
	}

	public bool HasRedPoint()
	{
		bool result = false;
		FunctionBuildingLevelUPOneData[] arr = _d.dataMap.getValueArr();
		for (int i = 0,length = arr.Length; i < length;i++)
		{
			FunctionBuildingLevelUPOneData oneData = arr[i];
			// Stops at the first building that shows either red point.
			if (boolHasBuildingRedPoint (oneData.id))
			{
				result = true;
				break;
			}
		}

		return result;
	}

	//================================提升================================
	public bool boolHasBuildingRedPoint(int funcBuildingLevelUpId)
	{
		return HasBuildingLevelUpRedPoint (funcBuildingLevelUpId) || HasBuildingMergeRedPoint (funcBuildingLevelUpId);
	}

	public bool HasBuildingLevelUpRedPoint(int funcBuildingLevelUpId)
	{
		if (!IsUnLock(funcBuildingLevelUpId))
		{
			return false;
		}

		FunctionBuildingLevelUPOneData oneData = GetLevelUpDataById(funcBuildingLevelUpId);
		GFunctionBuildingLevelUPConfig nextOneConfig = GFunctionBuildingLevelUPConfig.getG(funcBuildingLevelUpId, oneData.level + 1);

		if (nextOneConfig == null)
		{
			return false;
		}

		GFunctionBuildingLevelUPConfig cConfig = GFunctionBuildingLevelUPConfig.getG(funcBuildingLevelUpId,oneData.level);

		if(me.bag.getItemNum(cConfig.itemID)< nextOneConfig.levelUpNeedNum-1)
		{
			return false;
		}
		return true;
	}

	public bool HasBuildingMergeRedPoint(int funcBuildingLevelUpId)
	{
		if (!IsUnLock(funcBuildingLevelUpId))
		{
			return false;
		}

		bool hasMergeItem = false;
		FunctionBuildingLevelUPOneData oneData = GetLevelUpDataById(funcBuildingLevelUpId);

		// At max level, any bag item from levels 1 to the current level counts, since those items
		// can be exchanged.
		if (GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level + 1) == null)
		{
			for (int i = 1; i <= oneData.level; i++)
			{
				GFunctionBuildingLevelUPConfig cConfig = GFunctionBuildingLevelUPConfig.getG(funcBuildingLevelUpId, i);
				if (me.bag.getItemNum(cConfig.itemID) > 0)
				{
					hasMergeItem = true;
					break;
				}
			}
		}
		else
		{
			// Below max level, checks levels 1 to level−1, for example i=1 and 2 at level 3, for
			// enough level-i items to merge into i+1.
			for (int i = 1; i < oneData.level; i++)
			{
				GFunctionBuildingLevelUPConfig nextOneConfig = GFunctionBuildingLevelUPConfig.getG(funcBuildingLevelUpId, i + 1);

				if (nextOneConfig == null)
					break;

				GFunctionBuildingLevelUPConfig cConfig = GFunctionBuildingLevelUPConfig.getG(funcBuildingLevelUpId, i);

				if (me.bag.getItemNum(cConfig.itemID) >= nextOneConfig.levelUpNeedNum)
				{
					hasMergeItem = true;
					break;
				}
			}
		}
		return hasMergeItem;
	}

	private void OnItemRefresh(object obj)
	{
		// The event argument must be a boxed int item id.
		GItemConfig itemConfig = GItemConfig.getG((int)obj);
		if (itemConfig != null)
		{
			if (itemConfig.isActionType(125))
			{
				GameC.redPoint.refreshOne(62);
			}
		}
	}

	/// <summary>
	/// 是否已经拥有升级建筑
	/// </summary>
	/// <returns></returns>
	public bool OwnBuilding()
	{
		return _d.dataMap.Count > 0;
	}

	/// <summary>
	/// 一键领取已完成的升级建筑
	/// </summary>
	/// <returns>如果领取到奖励则返回 <c>true</c> 。</returns>
	public bool ReceiveAllBuilding()
	{
		// Checked before anything else, so nothing is claimed while offline.
		if(!HGameC.player.hsystem.checkOnline(true))
		{
			return false;
		}

		SList<int> buildingIds = new SList<int>();
		// Ids are collected before any claim, because each claim resets cdStartTime and changes
		// IsCanReward.
		_d.dataMap.forEach((k, v) =>
		{
			if (IsCanReward(k)) {
				buildingIds.add(k);
			}
		});
		if(buildingIds.Count <= 0)
		{
			return false;
		}

		// The combined dispatch is scheduled through callLater rather than run inline; it captures
		// the same id list.
		TimeDriver.instance.callLater(() =>
		{
			me.dispatch(680, GetBuildingItemDatas (buildingIds));
		});

		for (int i = 0,length = buildingIds.Count; i < length; i++) {
			int id = buildingIds [i];
			// false skips each building's own notice in onRefreshFunctionBuildingLevelUPCD.
			ReceiveReward (id,false);
		}
		return true;
	}

	private SList<ItemData> GetBuildingItemDatas(SList<int> buildingIds)
	{
		SList<ItemData> temp = new SList<ItemData>();

		for(int i=0,length=buildingIds.Count;i<length;++i)
		{
			FunctionBuildingLevelUPOneData oneData=_d.dataMap[buildingIds[i]];
			GFunctionBuildingLevelUPConfig config=GFunctionBuildingLevelUPConfig.getG(oneData.id,oneData.level);

			ItemData data = new ItemData();
			// Heritage buildings report currency 1's bound item with the HarvestCoin amount. When
			// neither branch applies, a default ItemData is still added, so the list matches
			// buildingIds one to one.
			if (config.heritageCD > 0) {
				GCurrencyConfig currencyConfig = GCurrencyConfig.getG (1);
				data.id =currencyConfig.bindItemID ;
				data.num =(int)hme.building.HarvestCoin ();
			} else if (config.rewardItemID.key > 0) {
				data.id = config.rewardItemID.key;
				data.num = config.rewardItemID.value;
			}
			temp.add (data);
		}
		return temp;
	}

	public void lteCompensate()
	{
		// Cleared first so repeated calls do not accumulate counts.
		CompensateItemNumMap.clear();
		var buildingMapLevel = _d.dataMap;
		foreach (int Id in buildingMapLevel.getKeySet())
		{
			var buildingLevelData = buildingMapLevel[Id];
			var levelConfig = GFunctionBuildingLevelUPConfig.getG(Id, buildingLevelData.level);
			if (levelConfig!=null)
			{
				CompensateItemNumMap[levelConfig.itemID] =CompensateItemNumMap[levelConfig.itemID]+ 1;
			}
		}
		// Each config entry adds the bag count for its itemID when that count is positive.
		foreach (var itemConfig in GFunctionBuildingLevelUPConfig.getGDic())
		{
			var haveNum = hme.hbag.getItemNum(itemConfig.itemID);
			if (haveNum>0)
			{
				CompensateItemNumMap[itemConfig.itemID] =CompensateItemNumMap[itemConfig.itemID]+ haveNum;
			}
		}
		
		// The request is created with no arguments; CompensateItemNumMap is not passed to it.
		hme.send(FunctionBuildingLteCompensateRequest.create(), false);
	}

	public void currencyConversion(DIntData compensate)
	{
		// Does nothing unless the resident system is open; it then sets lteCompensate once and
		// passes the compensation to LteFbControl.
		if (Singleton<Hotfix.LteResidentSysControl>.Instance.IsOpenLteResidentSystem()) {
			if (!hme.functionBuildingLevelUP.getHPartData().lteCompensate)
			{
				hme.functionBuildingLevelUP.getHPartData().lteCompensate = true;
			}
			Singleton<LteFbControl>.Instance.FunctionBuildingToStar(compensate);
		}
	}
}
