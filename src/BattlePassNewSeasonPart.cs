/*
 * Keeps one player's battle-pass progress for each configured function id and turns it into
 * stage-reward and special-box state for display. Opening and closing come in through activity
 * hooks or event-group events, and both paths reset the saved data. Server replies arrive through
 * the On… methods, which update the saved data and then fire refresh events and red-point updates.
 * Stage tables are built lazily from config and cached per function id. Most readers call
 * GetBattlePassData, which creates missing entries, so they never see null.
 */
using System;
using ShineEngine;
using hotfix.BattlePass;
using PeltaLor.Analysis;

/// <summary>
/// A player part whose saved data lives in _d.funcDataMap, keyed by function id; the stage caches
/// in the fields at the end are derived from config and are not saved.
/// </summary>
public class BattlePassNewSeasonPart:PlayerBasePart
{
	/** 角色 */
	public HPlayer hme;
	private BattlePassNewSeasonPartData _d;

	/// <summary>
	/// The cast to HPlayer throws InvalidCastException if the player is any other type; hme is
	/// needed by isRunning.
	/// </summary>
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	/// <summary>
	/// The cast throws if the data is not BattlePassNewSeasonPartData, and every method here reads
	/// _d.
	/// </summary>
	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(BattlePassNewSeasonPartData)data;
	}

	public BattlePassNewSeasonPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new BattlePassNewSeasonPartData();
	}

	public override void init()
	{
		
	}
	
	/// <summary>
	/// Only the derived stage caches are dropped; the saved per-function data in _d is left as is.
	/// </summary>
	public override void dispose()
	{
		_stateRewardItemDataDic?.clear();
		_stateRewardItemMap?.clear();
	}

	public override void afterReadData()
	{
		
	}

	/// <summary>
	/// Event-group battle passes open and close through these two listeners; activity-backed ones
	/// come through onActivityOpen and onActivityClose, and both routes reach InitData and
	/// closeFunc.
	/// </summary>
	public override void construct()
	{
		me.addListener(HostEventType.FUN_EVENT_GROUP_OPEN,OnFunEventGroupOpen);
		me.addListener(HostEventType.FUN_EVENT_GROUP_CLOSE,OnFunEventGroupClose);
	}

	protected override void beforeMakeData()
	{
		
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	/// <summary>
	/// Runs over every main config, but only running passes get their stage unlock flags refreshed
	/// and their current star total cached. It passes false so the bundle-hotfix check is skipped
	/// during loading.
	/// </summary>
	public override void afterReadDataSecond()
	{
		base.afterReadDataSecond();
		
		CacheStartNumMap.clear();
		GBattlePassNewMainConfig.getGDic().forEachValue(config =>
		{
			var functionId = config.id;
			if (!isRunning(functionId,false)) return;
			RefreshStageRewardData(functionId);
			var curTotalStarNum = (int)GetBattlePassData(functionId).totalStarNum;
			CacheStartNumMap.put(functionId,curTotalStarNum);
		});
	}

	/// <summary>
	/// Activity ids that do not map to a battle-pass main config are ignored.
	/// </summary>
	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);
		int functionId = GActivityConfig.getG(id).functionID;
		var config = GBattlePassNewMainConfig.getG(functionId);
		if (config is null) return;
		InitData(functionId);
	}

	public override void onActivityClose(int id, bool atTime)
	{
		base.onActivityClose(id, atTime);
		int functionId = GActivityConfig.getG(id).functionID;
		var config = GBattlePassNewMainConfig.getG(functionId);
		if (config is null) return;
		closeFunc(functionId);
	}
	
	//活动开启检测
	private void OnFunEventGroupOpen(object obj)
	{
		// The event payload is the function id, boxed as an int; any other payload type makes this
		// unboxing throw.
		int functionId = (int)obj;
		var config = GBattlePassNewMainConfig.getG(functionId);
		if (config is null) return;
		InitData(functionId);
	}

	/// <summary>
	/// 关闭
	/// </summary>
	/// <param name="obj"></param>
	private void OnFunEventGroupClose(object obj)
	{
		int functionId = (int)obj;
		var config = GBattlePassNewMainConfig.getG(functionId);
		if (config is null) return;
		closeFunc(functionId);
	}

	/// <summary>
	/// Resets the same fields as InitData's else branch but keeps the entry in funcDataMap. It
	/// still fires the VIP-level event when no entry exists, so listeners always see the VIP level
	/// drop on close.
	/// </summary>
	private void closeFunc(int funcId)
	{
		var data = _d.funcDataMap.get(funcId);
		if (data is not null)
		{
			data.totalStarNum = 0;
			data.vipLevel = 0;
			data.gainNormalStageIdSet.clear();
			data.gainVipStageIdMap.clear();
			data.specialBoxInfoMap.clear();
			data.uiBoatProcess = 0;
		}

		me.dispatch(HostEventType.FUN_EVENT_CHANGE_BP_VIP_LEVEL);
		//thinkdata上报
		HGameC.playerUtil.ThinkDataUpdateProperty("is_vip");
	}

	/// <summary>
	/// 开启活动初始化
	/// </summary>
	/// <param name="functionId"></param>
	private void InitData(int functionId)
	{
		// Any data surviving from an earlier season is wiped to zero rather than replaced.
		// Clearing gainVipStageIdMap removes both VIP sets, and they are only recreated on the
		// next GetBattlePassData call.
		var battlePassData = GetBattlePassData(functionId);
		if (battlePassData is null)
		{
			battlePassData = new BattlePassNewData() { };
			battlePassData.initDefault();
			battlePassData.gainVipStageIdMap.put(BattlePassNewData.VipLevel1, new IntSet());
			battlePassData.gainVipStageIdMap.put(BattlePassNewData.VipLevel2, new IntSet());
			_d.funcDataMap.put(functionId, battlePassData);
		}
		else
		{
			battlePassData.totalStarNum = 0;
			battlePassData.vipLevel = 0;
			battlePassData.gainNormalStageIdSet.clear();
			battlePassData.gainVipStageIdMap.clear();
			battlePassData.specialBoxInfoMap.clear();
			battlePassData.uiBoatProcess = 0;
		}

		//活动内购返回记录用
		_stateRewardItemDataDic?.clear();
		_stateRewardItemMap?.clear();
		//thinkdata上报
		HGameC.playerUtil.ThinkDataUpdateProperty("is_vip");
	}
	
	public void OnLevelResult()
	{
	}

	/// <summary>
	/// 生成阶段奖励数据
	/// </summary>
	private void CreateStateRewardStruct(int functionId)
	{
		// Builds two views that share the same item objects: a list sorted by stageId and a map
		// keyed by stageId.
		SList<StageRewardItemNewData> list = new SList<StageRewardItemNewData>();
		IntObjectMap<StageRewardItemNewData> map = new IntObjectMap<StageRewardItemNewData>();
		foreach (var config in GBattlePassNewStageRewardConfig.getGDic())
		{
			//不同赛季的配置隔开
			if (config.id != functionId)
			{
				continue;
			}
			
			StageRewardItemNewData lStageRewardItemData = new StageRewardItemNewData();
			lStageRewardItemData.Config = config;
			lStageRewardItemData.FunctionId = config.id;
			list.add(lStageRewardItemData);
			map.put(lStageRewardItemData.Config.stageId, lStageRewardItemData);
		}

		if (list.Count == 0)
		{
			Ctrl.localLogError("bp没有阶段奖励 "+functionId);
		}
		
		//排序
		list.sort((a, b)=>a.Config.stageId.CompareTo(b.Config.stageId));
		// With starMaxNum 10, 20, 30 the stages get LastMaxStarNum 0, 10, 30, so they are complete
		// at 10, 30 and 60 stars.
		var lastMaxStarNum = 0;
		for (int i = 0; i < list.Count; i++)
		{
			StageRewardItemNewData lStageRewardItemData =list[i];
			//计算
			lStageRewardItemData.NeedStarNum = lStageRewardItemData.Config.starMaxNum;
			lStageRewardItemData.LastMaxStarNum = lastMaxStarNum;
			lastMaxStarNum += lStageRewardItemData.NeedStarNum;
			lStageRewardItemData.ToString();
		}
		
		// An empty list is still cached after the error log, so the build is not retried for this
		// function id.
		_stateRewardItemMap.put(functionId,map);
		_stateRewardItemDataDic.put(functionId,list);
	}

	/// <summary>
	/// 刷新阶段状态
	/// </summary>
	public void RefreshStageRewardData(int functionId)
	{
		// Called for its side effect of building the cache; the list is then read straight from
		// the dictionary.
		GetStateRewardDataList(functionId);
		var battlePassData = GetBattlePassData(functionId);
		SList<StageRewardItemNewData> list = _stateRewardItemDataDic.get(functionId);
		for (var i = 0; i < list.Count; i++)
		{
			var flag = false;
			StageRewardItemNewData lStageRewardItemData =list[i];
			// A stage unlocks once the total reaches its cumulative end: with the example
			// thresholds, 30 stars unlocks stages one and two but not three.
			flag = battlePassData.totalStarNum >= lStageRewardItemData.LastMaxStarNum + lStageRewardItemData.NeedStarNum;
			lStageRewardItemData.SetIsUnlock(flag);
			// The gain sets are read with get without a check, which depends on GetBattlePassData
			// having put both VIP sets in place on the line above.
			if (battlePassData.gainVipStageIdMap.get(BattlePassNewData.VipLevel1).contains(lStageRewardItemData.Config.stageId)) lStageRewardItemData.SetIsVip1Receive();
			if (battlePassData.gainVipStageIdMap.get(BattlePassNewData.VipLevel2).contains(lStageRewardItemData.Config.stageId)) lStageRewardItemData.SetIsVip2Receive();
			if (battlePassData.gainNormalStageIdSet.contains(lStageRewardItemData.Config.stageId)) lStageRewardItemData.SetIsNormalReceive();
		}
	}
	
	/// <summary>
	/// 获取阶段奖励数据
	/// </summary>
	public SList<StageRewardItemNewData> GetStateRewardDataList(int functionId)
	{
		if (_stateRewardItemDataDic.contains(functionId) is false) CreateStateRewardStruct(functionId);
		return _stateRewardItemDataDic.get(functionId);
	}

	/// <summary>
	/// 获取阶段奖励私有数据
	/// </summary>
	public StageRewardItemNewData GetStageRewardItemData(int functionId,int stage)
	{
		// Both caches are filled by the same builder, so checking either one is enough to
		// guarantee the other.
		if (_stateRewardItemMap.contains(functionId) is false) CreateStateRewardStruct(functionId);
		return _stateRewardItemMap.get(functionId).get(stage);
	}

	/// <summary>
	/// 获取进度条比值
	/// </summary>
	public float GetCurProgress(int functionId)
	{
		// Past specialBoxStarNum the bar loops over buildBoxStarNum; before that it fills within
		// the current stage.
		var curStage = GetCurrentStageId(functionId);
		var rInfo = GetStageRewardItemData(functionId,curStage);
		var rConfig = GBattlePassNewMainConfig.getG(functionId);
		var rStarNum = GetCurrentTotalStarNum(functionId);
		
		long lNeedStarNum = 0;
		long lAllStarNum = 0;
		//特化奖励开启
		if (rStarNum >= rConfig.specialBoxStarNum)
		{
			//先算出当前ID，积累的特化奖励Buff 的进度
			//总特化进度 - 分母 = 剩余进度
			lNeedStarNum = (rStarNum - rConfig.specialBoxStarNum) % rConfig.buildBoxStarNum;
			lAllStarNum = rConfig.buildBoxStarNum;
		}
		else 
		{
			// With stages ending at 10 and 30, 25 stars gives (25 - 10) / 20 = 0.75.
			lNeedStarNum = rStarNum - rInfo.LastMaxStarNum;
			lAllStarNum = rInfo.NeedStarNum;
		}

		return (float)lNeedStarNum / lAllStarNum;
	}

	public BattlePassNewData GetBattlePassData(int functionId)
	{
		// Missing entries are created and stored, so this always returns non-null and has the side
		// effect of adding data for any id it is asked about.
		var battlePassData = _d.funcDataMap.get(functionId);
		if (battlePassData == null)
		{
			battlePassData = new BattlePassNewData() { };
			battlePassData.initDefault();
			_d.funcDataMap.put(functionId, battlePassData);
		}
		//版本兼容 先置空再用
		if (battlePassData.gainVipStageIdMap.contains(BattlePassNewData.VipLevel1) is false)
		{
			battlePassData.gainVipStageIdMap.put(BattlePassNewData.VipLevel1, new IntSet());
		}
		if (battlePassData.gainVipStageIdMap.contains(BattlePassNewData.VipLevel2) is false)
		{
			battlePassData.gainVipStageIdMap.put(BattlePassNewData.VipLevel2, new IntSet());
		}
		return battlePassData;
	}

	/// <summary>
	/// 得到当前阶段Id
	/// </summary>
	/// <returns></returns>
	public int GetCurrentStageId(int functionId)
	{
		var rTotalStarNum = GetCurrentTotalStarNum(functionId);
		return GetStageIdByStarNum(functionId,rTotalStarNum);
	}
	
	/// <summary>
	/// Returns the first stage whose cumulative end is above the total: 25 stars against ends 10,
	/// 30, 60 gives stage two. At 60 or more, no stage matches and the list count is returned.
	/// </summary>
	private int GetStageIdByStarNum(int functionId,long totalStarNum)
	{
		SList<StageRewardItemNewData> startRewardList = GetStateRewardDataList(functionId);
		var rStageId = startRewardList.Count;
		for (var i = 0; i < startRewardList.Count; i++)
		{
			StageRewardItemNewData stageRewardItemData = startRewardList.get(i);
			if (totalStarNum < stageRewardItemData.LastMaxStarNum + stageRewardItemData.NeedStarNum)
			{
				rStageId = stageRewardItemData.Config.stageId;
				break;
			}
		}
		return rStageId;
	}

	public long GetCurrentTotalStarNum(int functionId)
	{
		return GetBattlePassData(functionId).totalStarNum;
	}

	/// <summary>
	/// 获取关卡结束时的联盟通行证星数
	/// </summary>
	/// <returns></returns>
	public long GetStageEndStarNum(int functionId)
	{
		// Adds up every stage's NeedStarNum, which equals the last stage's cumulative end; 60 in
		// the three-stage example.
		int curStarNum = 0;
		SList<StageRewardItemNewData> startRewardList = GetStateRewardDataList(functionId);
		for (int i = 0; i < startRewardList.Count; i++)
		{
			curStarNum += startRewardList[i].NeedStarNum;
		}

		return curStarNum;
	}

	public int GetUICarrierProgress(int functionId)
	{
		return GetBattlePassData(functionId).uiBoatProcess;
	}

	/// <summary>
	/// 更新当前阶段
	/// </summary>
	public void UpdateCarrierProgress(int functionId,int stageId)
	{
		// Skips the update and the request when the stored value already equals the current stage
		// computed from stars, whatever stageId is passed in.
		var battlePassData = GetBattlePassData(functionId);
		var rCurBoatStage = battlePassData.uiBoatProcess;
		if (rCurBoatStage == GetCurrentStageId(functionId))
		{
			return;
		}
		battlePassData.uiBoatProcess = stageId;
		ReceiveBattlePassNewSetUiBoatProcessRequest.create(functionId,stageId).send();
	}

	/// <summary>
	/// 是否属于bp活动
	/// </summary>
	/// <returns></returns>
	public bool IsBattlePassFunction(int functionId)
	{
		var config = GBattlePassNewMainConfig.getG(functionId);
		return config != null;
	}

	/// <summary>
	/// 获取BattlePass活动Id 有就返回 没有就返回-1
	/// </summary>
	/// <returns></returns>
	public int GetFunctionId(bool isActivity = true)
	{
		// Each running match overwrites the last, so if several passes are running, the one
		// visited last in config order wins. isActivity picks activity-backed passes (activity id
		// above 0) or event-group passes (activity id exactly 0).
		var functionId = -1;
		GBattlePassNewMainConfig.getGDic().forEachValue(config =>
		{
			if (!isRunning(config.id))
			{
				//未开启
				return;
			}

			if (isActivity)
			{
				if (GActivityConfig.getIDByFunctionID(config.id) > 0)
				{
					functionId = config.id;
				}
			}
			else
			{
				if (GActivityConfig.getIDByFunctionID(config.id) == 0)
				{
					functionId = config.id;
				}
			}
		});
		return functionId;
	}
	
	/// <summary>
	/// Activity-backed passes ask the activity system whether the player can join; all others ask
	/// the event-group system.
	/// </summary>
	public bool isRunning(int functionId, bool checkBundleHotfix = true)
	{
		var activityId = GActivityConfig.getIDByFunctionID(functionId);
		if (activityId > 0)
		{
			return hme.hactivity.checkCanJoinActivityForG(activityId, false, true, false, checkBundleHotfix);
		}
		else
		{
			return hme.funEventGroup.isEventOpen(functionId,-1,checkBundleHotfix);
		}
	}
	
	/// <summary>
	/// True only for a configured battle pass that has no activity behind it, which is the
	/// event-group kind.
	/// </summary>
	public bool IsBPEvent(int functionId)
	{
		if (GBattlePassNewMainConfig.getG(functionId)is null)
		{
			return false;
		}

		if (GActivityConfig.getIDByFunctionID(functionId) > 0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 刷新红点
	/// </summary>
	public void RefreshRedPoint(int functionId)
	{
		//活动内，事件内
		if (GActivityConfig.getIDByFunctionID(functionId) > 0)
		{
			GameC.redPoint.refreshOne(33);
		}
		else
		{
			GameC.redPoint.refreshOne(110);
		}
	}

	/// <summary>
	/// 机制为活动
	/// </summary>
	public bool CheckIsActivity(int functionId)
	{
		return GActivityConfig.getIDByFunctionID(functionId) > 0;
	}

	/// <summary>
	/// 运营无广告特权开启
	/// </summary>
	/// <returns></returns>
	public bool CheckNoAdIsActive()
	{
		// Needs both the global flag and a running activity-backed pass; event-group passes do not
		// count here.
		if (!GGlobal.bpVipNoAdOpen)
		{
			return false;
		}

		if (GetFunctionId() <= 0)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 检测Vip级别
	/// </summary>
	/// <returns></returns>
	public bool IsVipByRewardType(int functionId,BattlePassRewardType rewardType)
	{
		// Relies on the BattlePassRewardType values matching VIP levels, so a player at a higher
		// level also counts as holding every lower tier.
		var rLevel = (int)rewardType;
		return GetBattlePassData(functionId).vipLevel >= rLevel;
	}
	
	/// <summary>
	/// 检测BP Buff是否开启
	/// </summary>
	/// <returns></returns>
	public bool IsBPVip()
	{
		// Unlike IsBPOnlyVip, this also requires the global no-ad flag.
		if (!CheckNoAdIsActive())
		{
			return false;
		}
		var functionId = GetFunctionId();
		return GetBattlePassData(functionId).vipLevel >= BattlePassNewData.VipLevel2;
	}
	/// <summary>
	/// 检测BP Buff是否开启
	/// </summary>
	/// <returns></returns>
	public bool IsBPOnlyVip()
	{
		var functionId = GetFunctionId();
		if (functionId <= 0)
		{
			return false;
		}
		return GetBattlePassData(functionId).vipLevel >= BattlePassNewData.VipLevel2;
	}
	
	/// <summary>
	/// Only sends the request; the local sets change when OnReceiveStageReward runs.
	/// </summary>
	public void ReceiveStageReward(int functionId,int stageId, int flag)
	{
		ReceiveBattlePassNewGainStageRewardRequest.create(functionId,stageId, flag).send();
	}

	public void OnReceiveStageReward(int functionId,int stageId, int flag)
	{
		var battlePassData = GetBattlePassData(functionId);
		RewardConfig rewardConfig = null;
		// The flag picks the claimed tier; an unknown flag changes no data but still fires the
		// flush event and refreshes the red point.
		if (flag == BattlePassNewData.GainNormalReward)
		{
			battlePassData.gainNormalStageIdSet.add(stageId);
			var stageRewardItemData = GetStageRewardItemData(functionId,stageId);
			rewardConfig = RewardConfig.get(stageRewardItemData.Config.normalReward);
			stageRewardItemData.OnRewardReceive(BattlePassRewardType.Normal, true);
		}
		else if (flag == BattlePassNewData.GainVip1Reward)
		{
			battlePassData.gainVipStageIdMap.get(BattlePassNewData.VipLevel1).add(stageId);
			var stageRewardItemData = GetStageRewardItemData(functionId,stageId);
			rewardConfig = RewardConfig.get(stageRewardItemData.Config.vip1Reward);
			stageRewardItemData.OnRewardReceive(BattlePassRewardType.Silver, true);
		}
		else if (flag == BattlePassNewData.GainVip2Reward)
		{
			battlePassData.gainVipStageIdMap.get(BattlePassNewData.VipLevel2).add(stageId);
			var stageRewardItemData = GetStageRewardItemData(functionId,stageId);
			rewardConfig = RewardConfig.get(stageRewardItemData.Config.vip2Reward);
			stageRewardItemData.OnRewardReceive(BattlePassRewardType.Gold, true);
		}

		// 打点
		if(GActivityConfig.getIDByFunctionID(functionId) <= 0 && rewardConfig != null)
		{
			PeltaLor.utils.PeltaLorLog.Instance.LogReward(rewardConfig.getShowItems(),"returnbp_reward",0);
		}
		
		me.dispatch(HostEventType.FUN_EVENT_GROUP_ACTIVITY_REWARD_FLUSH);
		RefreshRedPoint(functionId);
	}

	public void ReceiveSpecialReward(int functionId,int boxIndex)
	{
		ReceiveBattlePassNewGainSpecialBoxRewardRequest.create(functionId,boxIndex).send();
	}

	public void OnReceiveSpecialReward(int functionId,int boxIndex)
	{
		var battlePassData = GetBattlePassData(functionId);
		// Expects OnRefreshSpecialReward to have created this box already; the item list shown is
		// built from the box's stored items.
		var specialBoxData = battlePassData.specialBoxInfoMap.get(boxIndex);
		specialBoxData.gainFlag = true;
		
		me.dispatch(HostEventType.FUN_EVENT_BATTLE_SPECIAL_REWARD_CHANGE);
		me.dispatch(HostEventType.FUN_EVENT_GROUP_ACTIVITY_REWARD_FLUSH);
		 SList<ItemData> rList=new SList<ItemData>();
	
		specialBoxData.itemDataMap.forEach((itemId,itemNum) =>
		{
			rList.add(me.bag.createItem(itemId, itemNum));
		});
		//打点
		if(GActivityConfig.getIDByFunctionID(functionId) <= 0)
		{
			PeltaLor.utils.PeltaLorLog.Instance.LogReward(rList,"returnbp_reward",0);
		}

		RefreshRedPoint(functionId);
		HGameUI.awesomeItem.show(rList);
	}

	/// <summary>
	/// 一键领取
	/// </summary>
	public void OnekeyGainRewardRequest(int functionId)
	{
		ReceiveBattlePassNewOnekeyGainRewardRequest.create(functionId).send();
	}

	/// <summary>
	/// 一键领取回调
	/// </summary>
	/// <param name="rewardInfoList"></param>
	public void OnekeyGainRewardResponse(int functionId,SList<BattlePassNewRewardData> rewardInfoList)
	{
		var battlePassData = GetBattlePassData(functionId);
		SList<ItemData> rList=new SList<ItemData>();
		IntIntMap itemMap = new IntIntMap();
		//拿到合并奖励
		rewardInfoList.forEach(rewardInfo =>
		{
			int rewardType = rewardInfo.rewardType;
			int index = rewardInfo.index;
			int rewardConfigId = -1;

			var stageRewardItemData = GetStageRewardItemData(functionId,index);
			if (rewardType == BattlePassNewRewardData.Reward_Normal)
			{
				battlePassData.gainNormalStageIdSet.add(index);
				stageRewardItemData.OnRewardReceive(BattlePassRewardType.Normal,false);
				rewardConfigId = stageRewardItemData.Config.normalReward;
			}
			else if (rewardType == BattlePassNewRewardData.Reward_Silver)
			{
				battlePassData.gainVipStageIdMap.get(BattlePassNewData.VipLevel1).add(index);
				stageRewardItemData.OnRewardReceive(BattlePassRewardType.Silver,false);
				rewardConfigId = stageRewardItemData.Config.vip1Reward;
			}
			else if (rewardType == BattlePassNewRewardData.Reward_Gold)
			{
				battlePassData.gainVipStageIdMap.get(BattlePassNewData.VipLevel2).add(index);
				stageRewardItemData.OnRewardReceive(BattlePassRewardType.Gold,false);
				rewardConfigId = stageRewardItemData.Config.vip2Reward;
			}
			else if (rewardType == BattlePassNewRewardData.Reward_Special)
			{
				var specialBoxData = battlePassData.specialBoxInfoMap.get(index);
				specialBoxData.gainFlag = true;
				specialBoxData.itemDataMap.forEach((itemId, itemNum) =>
				{
					var num = itemMap.get(itemId);
					itemMap.put(itemId, num + itemNum);
				});
				me.dispatch(HostEventType.FUN_EVENT_BATTLE_SPECIAL_REWARD_CHANGE);
			}
			
			if (rewardConfigId > 0)
			{
				var rewardConfig = RewardConfig.get(rewardConfigId);
				if (rewardConfig is null)
				{
					Ctrl.localLogError("奖励无配置 id, stageId", rewardConfigId, index);
					// This return exits only the lambda for this entry; the entry's claim is
					// already recorded, and the remaining entries are still processed.
					return;
				}
				for (int i = 0; i < rewardConfig.items.Length; i++)
				{
					var itemId = rewardConfig.items[i].key;
					var itemNum = rewardConfig.items[i].value;
					var num = itemMap.get(itemId);
					itemMap.put(itemId, num + itemNum);
				}
			}
		});
		
		itemMap.forEach((itemId, itemNum) =>
		{
			rList.add(me.bag.createItem(itemId, itemNum));
		});
		
		//Log
		if(GActivityConfig.getIDByFunctionID(functionId) <= 0)
		{
			PeltaLor.utils.PeltaLorLog.Instance.LogReward(rList,"returnbp_reward",0);
		}

		HGameUI.awesomeItem.show(rList);
		me.dispatch(HostEventType.FUN_EVENT_GROUP_ACTIVITY_REWARD_FLUSH);
		RefreshRedPoint(functionId);
	}

	/// <summary>
	/// 获取可领取特化奖励数量 [即：领取按钮(0/1可领饼取)]
	/// </summary>
	/// <returns></returns>
	public int GetCanReceiveSpecialRewardNum(int functionId)
	{
		var battlePassData = GetBattlePassData(functionId);
		var receiveNum = 0;

		// Walks indices from SpecialReward_Index1 up to the box count, so boxes are expected to be
		// numbered from that index with no gaps.
		for (int i = BattlePassNewData.SpecialReward_Index1; i <= battlePassData.specialBoxInfoMap.Count; i++)
		{
			var specialBoxInfo = battlePassData.specialBoxInfoMap.get(i);
			if (!specialBoxInfo.gainFlag && specialBoxInfo.canGainFlag)
			{
				receiveNum++;
			}
		}
		return receiveNum;
	}

	/// <summary>
	/// 已领取特化奖励数量 [即：显示 x/5进度]
	/// </summary>
	/// <returns></returns>
	public int GetReceivedSpecialRewardNum(int functionId)
	{
		var battlePassData = GetBattlePassData(functionId);
		var receiveNum = 0;
		for (int i = BattlePassNewData.SpecialReward_Index1; i <= battlePassData.specialBoxInfoMap.Count; i++)
		{
			var specialBoxInfo = battlePassData.specialBoxInfoMap.get(i);
			if (specialBoxInfo.gainFlag)
			{
				receiveNum++;
			}
		}

		return receiveNum;
	}

	public IntIntMap GetCanShowSpecialReward(int functionId)
	{
		var battlePassData = GetBattlePassData(functionId);
		var boxIndex = -1;
		// Picks the first box that is neither claimed nor claimable, which is the one being filled
		// next, and returns null when there is none.
		for (int i = BattlePassNewData.SpecialReward_Index1; i <= battlePassData.specialBoxInfoMap.Count; i++)
		{
			var specialBoxInfo = battlePassData.specialBoxInfoMap.get(i);
			if (!specialBoxInfo.gainFlag && !specialBoxInfo.canGainFlag)
			{
				boxIndex = i;
				break;
			}
		}

		if (boxIndex == -1) return null;

		return battlePassData.specialBoxInfoMap.get(boxIndex).itemDataMap;
	}
         
	/// <summary>
	/// 检测是否有可领取的特殊奖励
	/// </summary>
	/// <returns></returns>
	public int CheckHasCanReceiveSpecialReward(int functionId)
	{
		var battlePassData = GetBattlePassData(functionId);
		var boxIndex = -1;
		// Returns the index of the first claimable, unclaimed box, or -1; CheckHasCanReceiveReward
		// tests for -1.
		for (int i = BattlePassNewData.SpecialReward_Index1; i <= battlePassData.specialBoxInfoMap.Count; i++)
		{
			var specialBoxInfo = battlePassData.specialBoxInfoMap.get(i);
			if (!specialBoxInfo.gainFlag && specialBoxInfo.canGainFlag)
			{
				boxIndex = i;
				break;
			}
		}
		return boxIndex;
	}

	/// <summary>
	/// 每次准备消除时发送，更新奖励信息
	/// </summary>
	public void OnRefreshSpecialReward(int functionId,int boxIndex, IntIntMap rewardInfo, bool canGainFlag)
	{
		// Creates the box on first sight, then overwrites its claimable flag and items on every
		// call.
		var battlePassData = GetBattlePassData(functionId);
		var specialBoxInfo = battlePassData.specialBoxInfoMap.get(boxIndex);
		if (specialBoxInfo == null)
		{
			specialBoxInfo = new BattlePassNewSpecialBoxData() { };
			specialBoxInfo.initDefault();
			specialBoxInfo.boxIndex = boxIndex;
			battlePassData.specialBoxInfoMap.put(boxIndex, specialBoxInfo);
		}

		specialBoxInfo.canGainFlag = canGainFlag;
		specialBoxInfo.itemDataMap = rewardInfo;
		RefreshRedPoint(functionId);
		me.dispatch(HostEventType.FUN_EVENT_BATTLE_SPECIAL_REWARD_REFRESH);
	}

	/// <summary>
	/// Star数量协议返回
	/// </summary>
	public void OnStarNumResponse(int functionId, long totalStarNum)
	{
		// bp传阶段 分数
		var battlePassData = GetBattlePassData(functionId);
		// The old total is kept so LogScorePhaseFinish can tell which stages this update crossed.
		long lastStarNum = battlePassData.totalStarNum;
		
		battlePassData.totalStarNum = totalStarNum;
		RefreshStageRewardData(functionId);
		RefreshRedPoint(functionId);
		me.dispatch(HostEventType.FUN_EVENT_BATTLEPASS_CURRLEVELCHANGE);
		
		LogScorePhaseFinish(functionId,lastStarNum,totalStarNum);
	}

	/// <summary>
	/// 是否需要派发通行证红点
	/// </summary>
	/// <returns></returns>
	public bool HasRedPoint(bool isActivity = true)
	{
		// Uses whichever pass GetFunctionId picks; when none is running it gets -1, and the check
		// returns false.
		var rFunctionId = GetFunctionId(isActivity);
		return CheckHasCanReceiveReward(rFunctionId);
	}

	/// <summary>
	/// 购买VIP回调
	/// </summary>
	public void OnBuyVip(int functionId,int level, bool formGameInner = false)
	{
		// The VIP level is set before the refresh so the new tier flags are up to date when
		// listeners react.
		GetBattlePassData(functionId).vipLevel = level;
		RefreshStageRewardData(functionId);
		var config = GBattlePassNewMainConfig.getG(functionId);
		SList<ItemData> rewards = new SList<ItemData>();
		if (formGameInner)
		{
			var ticket = new ItemData() { id = 140001, num = 1 };
			rewards.add(ticket);
		}

		var item = new ItemData();
		// Any level other than VipLevel1 shows the vip2 item.
		if (level == BattlePassNewData.VipLevel1)
		{
			item.id = config.vip1ShowItem;
		}
		else
		{
			item.id = config.vip2ShowItem;
		}

		item.num = 1;
		rewards.add(item);
		if (formGameInner)
		{
			HGameUI.awesomeItem.Open(false, rewards, new[] { 183 });
		}
		else
		{
			HGameUI.awesomeItem.show(rewards, new[] { 183 });	
		}
		
		RefreshRedPoint(functionId);
		me.dispatch(HostEventType.FUN_EVENT_BP_BUY_VIP);
		
		// 房管过来的打点留着，因为活动外判的话，就要等赛季结束才能用房管发，所以得有，日后这种可以把房管内购独立出去打点
		LogBattlePassPurchase(functionId,formGameInner?2:1);

		HGameC.playerUtil.ThinkDataUpdateProperty("is_vip");
	}

	/// <summary>
	/// 通行证打开
	/// </summary>
	public void LogBattlePassOpen(int functionId)
	{
		EventTracker.Instance().LogEvent("battlepass_open");
		HGameC.playerUtil.BattlePassOpen(functionId);
	}

	/// <summary>
	/// 领取等级奖励
	/// </summary>
	public void LogBattlePassReward(int functionId,int pack_id, int pack_type, int reward_id)
	{
		EventTracker.Instance().Add("pack_id", pack_id)
			.Add("pack_type", pack_type)
			.Add("reward_id", reward_id)
			.LogEvent("battlepass_reward");
		HGameC.playerUtil.BattlePassReward(functionId,pack_id, pack_type, reward_id);
	}

	/// <summary>
	/// 领取特定奖励
	/// </summary>
	public void LogBattlePassSpecialReward(int functionId,int pack_type, int reward_id,int boxIndex)
	{
		// The tracker gets reward id and box index joined as "reward,box" and pack_id -1; the
		// player util gets the raw reward id.
		object specialDesc = reward_id.ToString() +","+boxIndex;
		EventTracker.Instance().Add("pack_id", -1)
			.Add("pack_type", pack_type)
			.Add("reward_id",specialDesc)
			.LogEvent("battlepass_reward");
		HGameC.playerUtil.BattlePassReward(functionId,-1, pack_type, reward_id);
	}

	/// <summary>
	/// 通行证礼包内购
	/// </summary>
	public void LogBattlePassPurchase(int functionID,int purchase_from)
	{
		EventTracker.Instance().Add("purchase_from", purchase_from)
			.LogEvent("battlepass_purchase");
		HGameC.playerUtil.BattlePassPurchase(functionID,purchase_from);
	}
	
	/// <summary>
	/// 经验礼包内购
	/// </summary>
	public void LogBattleExpGiftPackPurchase(int functionId)
	{
		// Reads the score and stage as they are now, so it must be called before the purchased
		// stars are applied.
		long rScoreBeforePurchase = GetCurrentTotalStarNum(functionId);
		long rPhaseBeforePurchase = GetCurrentStageId(functionId);
		EventTracker.Instance().Add("score_before_purchase", rScoreBeforePurchase)
			.Add("phase_before_purchase", rPhaseBeforePurchase)
			.LogEvent("battlepass_expgiftpack_purchase");
		HGameC.playerUtil.BattlePassExpGiftPackPurchase(functionId,rScoreBeforePurchase, rPhaseBeforePurchase);
	}

	/// <summary>
	/// 检测阶段奖励结束，开始特别奖励
	/// </summary>
	/// <returns>true:已经开启特别奖励，认为阶段奖励已经结束 false:阶段奖励还没有结束</returns>
	public bool CheckSpecialRewardOpen(int functionId)
	{
		var nowTotalNum = GetCurrentTotalStarNum(functionId);
		var rBpConfig = GBattlePassNewMainConfig.getG(functionId);
		return nowTotalNum >= rBpConfig.specialBoxStarNum;
	}
	
	private void LogScorePhaseFinish(int functionId,long lastStarNum,long totalStarNum)
	{
		// Example with stages ending at 10, 30 and 60: going from 25 to 65 stars gives last stage
		// 2 and stage 3 (the count), so stage 3's config logs phase 2 as finished. The block below
		// then logs phase 3, because 60 lies in (25, 65].
		int lastStage = GetStageIdByStarNum(functionId,lastStarNum);
		int stage = GetStageIdByStarNum(functionId,totalStarNum);
		// Each config whose stage was entered by this update logs the stage before it as finished.
		GBattlePassNewStageRewardConfig.getGDic().forEachValue(config =>
		{
			if (config.id == functionId && config.stageId > lastStage && config.stageId <= stage)
			{
				PeltaLor.utils.PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId,config.stageId - 1);
			}
		});

		var stageRewardList = GetStateRewardDataList(functionId);
		//最后一阶
		if (stage == stageRewardList.Count)
		{
			var lastStageData = stageRewardList[stageRewardList.Count - 1];
			var totalStarNumInTotalConfig = lastStageData.LastMaxStarNum + lastStageData.NeedStarNum;
			if (totalStarNumInTotalConfig > lastStarNum && totalStarNumInTotalConfig <= totalStarNum)
			{
				PeltaLor.utils.PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId,stage);
			}
		}
	}

	/// <summary>
	/// 检测是否有可领取的奖励
	/// </summary>
	/// <returns></returns>
	public bool CheckHasCanReceiveReward(int functionId)
	{
		if (functionId <= 0)
		{
			return false;
		}
		//检测主要奖励
		var rTag = false;
		for (var i = 0; i < GetStateRewardDataList(functionId).Count; i++)
		{
			// Looks stages up by i+1, so it expects stage ids to run from 1 to the list count.
			var rInfo = GetStageRewardItemData(functionId,i+1);
			if (rInfo.NormalState == StateRewardState.Unlock)
			{
				rTag = true;
				break;
			}

			// A VIP tier counts only when the player holds that tier and the stage actually has a
			// reward for it.
			if (IsVipByRewardType(functionId,BattlePassRewardType.Silver) && rInfo.Config.vip1Reward > 0 && rInfo.Vip1State == StateRewardState.Unlock)
			{
				rTag = true;
				break;
			}
			
			if (IsVipByRewardType(functionId,BattlePassRewardType.Gold) && rInfo.Config.vip2Reward > 0 && rInfo.Vip2State == StateRewardState.Unlock)
			{
				rTag = true;
				break;
			}
		}

		//检测特化奖励
		if (rTag is false)
		{
			rTag = CheckHasCanReceiveSpecialReward(functionId) != -1;
		}

		return rTag;
	}

	/// <summary>
	/// 蜜蜂总数
	/// </summary>
	/// <returns></returns>
	public int getHarvestNum()
	{
		// Adds the activity-backed pass and the event-group pass, each of which may contribute 0.
		var functionId = GetFunctionId();
		var functionId2 = GetFunctionId(false);

		return getHarvestNumById(functionId) + getHarvestNumById(functionId2);
	}

	private int getHarvestNumById(int functionId)
	{
		if (functionId <= 0)
		{
			return 0;
		}
		
		// Reads the map directly instead of through GetBattlePassData, so asking never creates an
		// entry.
		var battlePassData = _d.funcDataMap.get(functionId);
		if (battlePassData==null)
		{
			return 0;
		}

		var config = GBattlePassNewMainConfig.getG(functionId);
		if (config==null)
		{
			return 0;
		}

		// Only exact VIP levels 1 and 2 yield a value; any other level gives 0.
		if (battlePassData.vipLevel == BattlePassNewData.VipLevel1)
		{
			return config.vip1harvestNum;
		}

		if (battlePassData.vipLevel == BattlePassNewData.VipLevel2)
		{
			return config.vip2harvestNum;
		}

		return 0;
	}

	/// <summary>
	/// 获取当前vip等级 没有返回-1
	/// </summary>
	/// <returns></returns>
	public int getVipLevel(int functionId)
	{
		// Returns -1 for non-positive ids, such as GetFunctionId's -1 when no pass is running.
		if (functionId <= 0)
		{
			return -1;
		}
		
		var battlePassData = GetBattlePassData(functionId);
		if (battlePassData is null)
		{
			return -1;
		}

		return battlePassData.vipLevel;
	}

	/// <summary>
	/// Per function id, the stage list sorted by stageId with cumulative star thresholds; built by
	/// CreateStateRewardStruct.
	/// </summary>
	private IntObjectMap<SList<StageRewardItemNewData>> _stateRewardItemDataDic = new IntObjectMap<SList<StageRewardItemNewData>>();
	/// <summary>
	/// Per function id, stageId to the same item objects held in the list above, so flags set
	/// through either view show in both.
	/// </summary>
	private IntObjectMap<IntObjectMap<StageRewardItemNewData>> _stateRewardItemMap = new IntObjectMap<IntObjectMap<StageRewardItemNewData>>();
	/** 进bp 活动之前的分数*/
	public IntLongMap CacheStartNumMap = new IntLongMap();
}
