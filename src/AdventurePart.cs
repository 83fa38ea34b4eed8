/*
 * Keeps a player's adventure progress per function ID in an AdventurePartData (`_d`) and applies
 * server refreshes to it: collected items, level, accepted and completed tasks, score and phase
 * reward indices, and daily running tasks. Client requests (collect an item, auto-find a box,
 * claim a daily reward) are first checked locally against configs and currency, then sent; the
 * server's replies update `funcDataMap` entries and notify AdventureControl, red points and
 * analytics. `checkInitData` is where a missing entry is created. Daily tasks are tracked both in
 * `_d.runningDatas` and in each entry's daily maps, and are rebuilt in the quest system after data
 * is read and on refresh.
 */
using System;
using System.Linq;
using ShineEngine;
using PeltaLor;
using PeltaLor.utils;
using PeltaLor.Analysis;
using src.hotfix.logUtils;
using TriPeaks.Global;

/// <summary>
/// 探险部件
/// </summary>
public class AdventurePart:PlayerBasePart
{
	/** 角色 */
	public HPlayer hme;
	
	/** 保存数据 */
	private AdventurePartData _d;

	public int tmpStep;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// Same object as the base `me`, cast to HPlayer so the hrole, hactivity and funEventGroup
		// members are reachable; a player of another type makes this cast throw.
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		// Every method below reads and writes state through this reference, so it must be set
		// before any handler runs.
		_d=(AdventurePartData)data;
	}

	public AdventurePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new AdventurePartData();
	}

	public override void init()
	{
		
	}

	public override void dispose()
	{
		
	}

	/// <summary>
	/// 读完数据后
	/// </summary>
	public override void afterReadData()
	{
		// Rebuilds quest tasks from the saved daily task data after load. Null slots in the values
		// array are skipped. Each task is first bound to the AdventureTaskForDaily control type
		// and its achievement id, then added as running so its progress is tracked.
		_d.runningDatas.forEach((funcId, data)=>
		{
			AchievementData[] values = data.getValues();
			for (int i = values.Length - 1; i >= 0; i--)
			{
				AchievementData runningData = values[i];
				if (runningData == null)
					continue;
                //这部分任务是本地完成的，不需要经过服务器还原数据
                me.quest.reMakeTask(runningData.task, (int)CompleteTaskCtrlType.AdventureTaskForDaily, runningData.id);
                me.quest.addRunningTask(runningData.task);
            }
		});
	}

	public override void construct()
	{
		// Both callbacks for the AdventureTaskForDaily type are empty, so registering them adds no
		// behaviour of its own.
		me.quest.registTaskRefreshFunc((int)CompleteTaskCtrlType.AdventureTaskForDaily, taskData =>
		{

		});
		me.quest.registTaskCompleteFunc((int)CompleteTaskCtrlType.AdventureTaskForDaily, taskData =>
		{
		});
	}

	/// <summary>
	/// 制造数据前
	/// </summary>
	protected override void beforeMakeData()
	{
		
	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{

	}

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id,atTime);
		// Only the three adventure activity types raise NoobAdventureChanged with the activity id;
		// every other id gets only the base handling.
		switch(id)
		{
			case ActivityType.AdventureShirou:
			case ActivityType.AdventureLuxia:
			case ActivityType.AdventureMine:
			{
				hme.dispatch(EventName.NoobAdventureChanged,id);
				break;
			}
		}
	}

	public override void onDaily()
	{
		base.onDaily();
		// On each daily reset both keep values are set back to 0 through the global player's
		// system.
		HGameC.player.system.saveKeepInt(KeyType.NoobActivityWaitSettled1, 0);
		HGameC.player.system.saveKeepInt(KeyType.NoobActivityWaitSettled2, 0);
	}

	/// <summary>
	/// 收集探险道具
	/// </summary>
	public void collectionAdventureItem(int functionID, int adventureItemID)
	{
		// Checks run in this order: function entry exists, item config exists and belongs to this
		// function, item not yet collected, all prerequisite items collected, enough currency. Any
		// failed check returns silently and sends no request. Example: preBuildItemId [5, 7] with
		// collected {5} stops at 7.
		if (!_d.funcDataMap.contains(functionID))
			return;

		var itemConfig= GAdventureItemConfig.getG(adventureItemID);
		if (itemConfig == null)
			return;
		if (itemConfig.functionId != functionID)
		{
			return;
		}
		
		var oneData = _d.funcDataMap.get(functionID);
		
		//是否已收集
		if (oneData.collectionItemSet.contains(adventureItemID))
			return;
		
		//检测 前置道具是否已收集
		if(itemConfig.preBuildItemId.Length > 0)
		{
			var isAllPreBuildItemCollection = true;
			for (int i = 0; i < itemConfig.preBuildItemId.Length;i++)
			{
				if (!oneData.collectionItemSet.contains(itemConfig.preBuildItemId[i]))
				{
					isAllPreBuildItemCollection = false;
					break;
				}
			}
			if(!isAllPreBuildItemCollection)
				return;
		}
		// The main config supplies which currency pays for items; it is only read when the item
		// has a positive cost.
		var mainConfig = GAdventureMainConfig.getG(functionID);

		//检测 能量是否足够
		if(itemConfig.costCurrency > 0)
		{
			if (!hme.role.hasCurrency(mainConfig.currencyId, itemConfig.costCurrency))
			{
				return;
			}
		}
		hme.hrole.delayRefreshCoin.reStart();
		//发送 收集探险道具请求
		me.send(CollectionAdventureItemRequest.create(functionID, adventureItemID));
	}
	public bool CheckIsEvent(int functionId)
	{
		// True when the function has no activity id (<= 0) and its main function is not
		// ADVENTURE_BEGINNER; Log_reward uses this to pick the "noob_adventure_reward" tag,
		// otherwise "adventure_reward".
		return (GActivityConfig.getIDByFunctionID(functionId) <= 0) && (GFunctionConfig.getFunRevertMainID(functionId) != FunctionType.ADVENTURE_BEGINNER);
	}

	public void Log_reward(int functionId, SList<ItemData> itemDatas)
	{
		if (HGameC.player.adventure.CheckIsEvent(functionId))
		{
			PeltaLorLog.Instance.LogReward(itemDatas, "noob_adventure_reward");
		}
		else
		{
			PeltaLorLog.Instance.LogReward(itemDatas, "adventure_reward");
		}
	}

	/// <summary>
	/// 探险道具刷新
	/// </summary>
	public void onRefreshAdventureItem(int functionID, IntIntMap adventureItemMap, IntSet collectionItemSet)
	{
		if (!_d.funcDataMap.contains(functionID))
			return;

		var oneData = _d.funcDataMap.get(functionID);
		
		// Items in the server set but not in the local set are the newly collected ones. Their
		// scene entity is cleared if a room is loaded, and their reward and analytics events are
		// logged. This diff only works because the local set is replaced later, at the end of the
		// method.
		foreach (var itemID in collectionItemSet)
		{
			if (!oneData.collectionItemSet.contains(itemID))
			{
				var comp = Singleton<AdventureControl>.Instance.Room?.GetBuildItemEntityById(itemID);
				if (comp is AdventureItemEntity adventureItemEntity)
				{
					adventureItemEntity.Clear();
				}

				var itemConfig= GAdventureItemConfig.getG(itemID);
				
				var reward = RewardConfig.get(itemConfig.rewardId);
				Log_reward(functionID,reward.getShowItems());

				var mainConfig = GAdventureMainConfig.getG(functionID);
				((EventLog)EventTracker.Instance()).Add("item_type", itemConfig.adventrueBuildItemType)
						.Add("item_ID", itemID)
						.Add("left_enengy", hme.role.getCurrency(mainConfig.currencyId))
						.LogEvent("adventure_item");
				((EventLog)EventTracker.Instance()).Add("item_type", itemConfig.adventrueBuildItemType)
				   .Add("item_id", itemID)
				   .Add("consume_energy", itemConfig.costCurrency)
				   .Add("left_enengy", hme.role.getCurrency(mainConfig.currencyId))
				   .LogEventThinkData("adventure_item");
			}
		}

		//猜测分数增加量
		var nowScore = 0;
		// Sums clearScore over the old set, then over the new set, ignoring ids <= 0 and ids
		// without a config. Example: old {1, 2} scoring 10 and 20 gives 30; new {1, 2, 3} with
		// item 3 scoring 15 gives 45, and thresholds in (30, 45] are logged.
		foreach (var itemId in oneData.collectionItemSet)
		{
			if (itemId <= 0)
				continue;
			GAdventureItemConfig itemConfig = GAdventureItemConfig.getG(itemId);
			if (itemConfig != null && itemConfig.clearScore > 0)
			{
				nowScore += itemConfig.clearScore;
			}
		}
		var afterCollectionScore = 0;
		foreach (var itemId in collectionItemSet)
		{
			if (itemId <= 0)
				continue;
			GAdventureItemConfig itemConfig = GAdventureItemConfig.getG(itemId);
			if (itemConfig != null && itemConfig.clearScore > 0)
			{
				afterCollectionScore += itemConfig.clearScore;
			}
		}
		LogScorePhaseFinish(functionID,nowScore,afterCollectionScore);
		
		//数据刷新
		oneData.adventureItemMap = adventureItemMap;
		oneData.collectionItemSet = collectionItemSet;

        //红点
        HGameC.redPoint.refreshOne((int)RedPointConditionType.AdventurePoint);
        HGameC.redPoint.refreshOne((int)RedPointConditionType.RunningEvent);
    }

	/// <summary>
	/// 探险层次刷新
	/// </summary>
	public void onRefreshAdventureLevel(int functionID,int levelLevel, int completeLevelLevelNum)
	{
		// Creates and resets the entry if it is missing, so the get below finds it.
		checkInitData(functionID);

		var oneData = _d.funcDataMap.get(functionID);
		
		oneData.levelLevel = levelLevel;
		oneData.completeLevelLevelNum = completeLevelLevelNum;
	}
	
	/// <summary>
	/// 探险任务刷新
	/// </summary>
	public void onRefreshAdventureTask(int functionID,IntList acceptTaskList,IntSet completeTaskSet)
	{
		// An empty completed set also forces a reset of an existing entry. Completions are applied
		// before acceptances, because completeTask removes ids from acceptTaskList and acceptTask
		// appends to it.
		checkInitData(functionID,completeTaskSet.length() == 0);

		completeTaskSet.forEach((v)=>
		{
			completeTask(functionID, v);
		});

		for (int i = 0; i < acceptTaskList.length(); i++)
		{
			acceptTask(functionID, acceptTaskList.get(i));
		}
	}

	/// <summary>
	/// 接取任务
	/// </summary>
	private void acceptTask(int functionID, int taskID)
	{
		var oneData = _d.funcDataMap.get(functionID);
		
		// Appends without checking for duplicates, then tells AdventureControl about the task.
		oneData.acceptTaskList.add(taskID);
		
		Singleton<AdventureControl>.Instance.AcceptTask(taskID);
	}

	/// <summary>
	/// 完成任务
	/// </summary>
	private void completeTask(int functionID,int taskID)
	{
		var oneData = _d.funcDataMap.get(functionID);
		
		oneData.completeTaskSet.add(taskID);
		oneData.acceptTaskList.remove(oneData.acceptTaskList.indexOf(taskID));

		var config = GAdventureTaskConfig.getG(taskID);
		//清除 探险道具（清除任务时固定请求）
		for (int i = 0; i < config.aim.Length; i++)
		{
			var v = config.aim[i];
			if (v[0] == 2)
			{
				oneData.adventureItemMap.put(v[1], oneData.adventureItemMap.get(v[1]) - v[2]);
			}
		}
		
		Singleton<AdventureControl>.Instance.CompleteTask(functionID,taskID);
		
		((EventLog)EventTracker.Instance()).Add("task_type", config.aim[0][0])
			.Add("task_ID", taskID).LogEvent("adventure_task");
	}
	
	private void checkInitData(int functionID, bool needInit = false)
	{
		// A newly created entry gets initDefault and then the same reset as an explicit re-init.
		// The reset leaves levelLevel, autoFindItemSet and the daily task maps untouched.
		if (_d.funcDataMap.get(functionID) == null)
		{
			AdventureFunOneData oneData = new AdventureFunOneData();
			oneData.initDefault();
			_d.funcDataMap.put(functionID,oneData);
			needInit = true;
		}
		if (needInit)
		{
			AdventureFunOneData oneData = _d.funcDataMap.get(functionID);
			oneData.adventureItemMap.clear();
			oneData.collectionItemSet.clear();
			oneData.energy = 0;
			oneData.acceptTaskList.clear();
			oneData.completeTaskSet.clear();
			oneData.completeLevelLevelNum = 0;
			oneData.difficultyTypeOrderIndex = 0;
			oneData.score = 0;
			oneData.scoreRewardIndexSet.clear();
			oneData.taskRewardIndexSet.clear();
		}
	}

	/// <summary>
	/// 项目分数 奖励
	/// </summary>
	/// <param name="functionID"></param>
	/// <param name="scoreRewardIndex"></param>
	public void onRefreshAdventureScoreRewardIndex(int functionID, int scoreRewardIndex)
	{
		// The index is only recorded when an entry exists. Logging and the box reward use
		// AdventureControl's current main config, not the config for functionID, and need the
		// index to be below its scoreRewardIDs length.
		var oneData = _d.funcDataMap.get(functionID);
		
		if (oneData != null && oneData.scoreRewardIndexSet != null)
		{
			oneData.scoreRewardIndexSet.add(scoreRewardIndex);
		}
		//——————————————特殊处理——————————————
		var config = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;
		if (config != null && config.scoreRewardIDs.Length > scoreRewardIndex)
		{
			var rewardConfig = RewardConfig.get(config.scoreRewardIDs[scoreRewardIndex]);
			if (rewardConfig != null)
			{
				((EventLog)EventTracker.Instance()).Add("point_id", scoreRewardIndex)
				.Add("reward_id", rewardConfig.id)
				.LogEvent("adventure_point_reward");

				((EventLog)EventTracker.Instance()).Add("box_stage_id", scoreRewardIndex)
					.Add("reward_id", rewardConfig.id)
					.Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardConfig.id))
					.LogEventThinkData("adventure_box_score_reward");
				
				Singleton<AdventureControl>.Instance.Pipeline.AddBoxRewardAction(functionID, rewardConfig.getShowItems());
			}
		}
	}

	/// <summary>
	/// 进度奖励
	/// </summary>
	/// <param name="functionID"></param>
	/// <param name="taskRewardIndex"></param>
	public void onRefreshAdventureTaskRewardIndex(int functionID, int taskRewardIndex)
	{
		// No null checks are made here: this needs an entry for functionID, a current main config
		// in AdventureControl, and an index within phasedRewardIDs.
		var oneData = _d.funcDataMap.get(functionID);
		
		oneData.taskRewardIndexSet.add(taskRewardIndex);
		
		//——————————————特殊处理——————————————

		var config = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;
		
		var rewardConfig = RewardConfig.get(config.phasedRewardIDs[taskRewardIndex]);
		
		((EventLog)EventTracker.Instance()).Add("area_id", taskRewardIndex)
			.Add("reward_id", rewardConfig.id)
			.LogEvent("adventure_area_reward");

		((EventLog)EventTracker.Instance()).Add("stage_id", taskRewardIndex)
			.Add("reward_id", rewardConfig.id)
			.Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardConfig.id))
			.LogEventThinkData("adventure_phase_reward");
		
		Singleton<AdventureControl>.Instance.Pipeline.AddItemRewardAction(functionID, rewardConfig.getShowItems());
	}

	/// <summary>
	/// The reward pairs are treated as ordered bands: each key is an upper level bound and the band
	/// starts just above the previous key. Example: [(5, 100), (10, 200)] at level 7 matches 5 &lt;
	/// 7 &lt;= 10 and returns 200. A level matching no band logs an error and returns -1. The level
	/// comes from hrole's data, not from funcDataMap.
	/// </summary>
	public int GetLayerReward(GAdventureMainConfig config)
	{
		var curLv = (HGameC.player.hrole.getHPartData().levelLevel);
		var lastLayerLv = 0;
		foreach (var pair in config.reward)
		{
			if (curLv > lastLayerLv && curLv <= pair.key)
			{
				return pair.value;
			}
			lastLayerLv = pair.key;
		}
		ShineEngine.Ctrl.errorLog($"lte奖励配置错误 curlv:{curLv} startLv:{lastLayerLv}");
		return -1;
	}

	public int GetPhase(int functionId)
	{
		var taskAchieveCount = 0;
		if (_d.funcDataMap.contains(functionId))
		{
			// The phase is the number of claimed task reward indices, or 0 when the function has
			// no entry.
			taskAchieveCount = _d.funcDataMap.get(functionId).taskRewardIndexSet.Count;
		}
		return taskAchieveCount;
	}
	
	/// <summary>
	/// 活动图标红点
	/// </summary>
	/// <param name="funcId"></param>
	/// <returns></returns>
	public bool HasActivityRedPoint(int funcId)
	{
		//必需是开启了活动的
		var activityId = GActivityConfig.getIDByFunctionID(funcId);
		// Shows only for functions tied to an activity the player can join and with an entry. It
		// is true when some uncollected item of this function has all prerequisites collected and
		// its cost is affordable, the same conditions collectionAdventureItem checks.
		if (activityId > 0)
		{
			if (!hme.hactivity.checkCanJoinActivityForHasJoin(activityId, false, true, false))
			{
				return false;
			}
		}
		else
		{
			return false;
		}

		var oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return false;
		}

		var mainConfig = GAdventureMainConfig.getG(funcId);
		foreach (GAdventureItemConfig itemConfig in GAdventureItemConfig.getGDic().Where(c => c.functionId == funcId))
		{
			if (oneData.collectionItemSet.contains(itemConfig.id))
				continue;
			
			//是否有前置建筑未放置
			if (itemConfig.preBuildItemId.Any(id=>!oneData.collectionItemSet.contains(id)))
				continue;

			//能量是否足够
			if (hme.role.hasCurrency(mainConfig.currencyId, itemConfig.costCurrency))
			{
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// 活动事件图标红点
	/// </summary>
	/// <returns></returns>
	public bool HasFunEventRedPoint()
	{
		GFunctionConfig fun = GFunctionConfig.getG(FunctionType.ADVENTURE_BEGINNER);
		if (fun == null)
			return false;
		
		// True if any function related to ADVENTURE_BEGINNER has a red point by HasRedPoint.
		return fun.relationIDsSet.Any(HasRedPoint);
	}
	
	public bool HasRedPoint(int funcId)
	{
		// Unlike HasActivityRedPoint, a function without an entry is decided by
		// CheckPreIsFirstOpen. The activity check is skipped when the fun event is already open.
		if (!_d.funcDataMap.contains(funcId))
		{
			return hme.funEventGroup.CheckPreIsFirstOpen(funcId);
		}
		if (!hme.funEventGroup.isEventOpen(funcId))
		{
			var activityId = GActivityConfig.getIDByFunctionID(funcId);
			if (activityId > 0)
			{
				if (!hme.hactivity.checkCanJoinActivityForHasJoin(activityId, false, true, false))
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		var oneData = _d.funcDataMap.get(funcId);

		var mainConfig = GAdventureMainConfig.getG(funcId);
		foreach (GAdventureItemConfig itemConfig in GAdventureItemConfig.getGDic().Where(c => c.functionId == funcId))
		{
			if (oneData.collectionItemSet.contains(itemConfig.id))
				continue;
			
			//是否有前置建筑未放置
			if (itemConfig.preBuildItemId.Any(id=>!oneData.collectionItemSet.contains(id)))
				continue;

			//能量是否足够
			if (hme.role.hasCurrency(mainConfig.currencyId, itemConfig.costCurrency))
			{
				return true;
			}
		}

		return false;
	}
	
	public bool allComplete(int functionId)
	{
		var oneData = _d.funcDataMap.get(functionId);
		if (oneData == null)
		{
			return false;
		}
		// Returns false without an entry; otherwise true once no accepted task remains.
		return oneData.acceptTaskList.length() == 0;
	}

	/// <summary>
	/// 领取每日任务，动画播放结束抛的事件,兼容数据丢失情况的补数据
	/// </summary>
	/// <param name="funcId"></param>
	/// <param name="mainId"></param>
	public void dailyTaskGotReward(int funcId, int mainId)
	{
		// Sends the claim only for a completed daily task that has not been rewarded yet.
		// onDailyTaskGotReward sets the flag, so later calls for the same mainId do nothing.
		var oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return;
		}
		var cData = oneData.completeDailyTaskIDMap.get(mainId);
		if (cData == null || cData.hasGotReward)
		{
			return;
		}
		hme.send(AdventureDailyTaskGotRewardRequest.create(funcId, mainId));
	}
	
	public void onDailyTaskGotReward(int funcId, int mainId)
	{
		var oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return;
		}
		var cData = oneData.completeDailyTaskIDMap.get(mainId);
		if (cData == null || cData.hasGotReward)
		{
			return;
		}
		cData.hasGotReward = true;
		// Raises PvpBigRewardEnd with mainId only after the flag is set, so it fires once per
		// completed task.
		hme.dispatch(EventName.PvpBigRewardEnd,mainId);
	}
	
	public void onTaskComplete(int funcID, int mainID)
	{
		// Needs entries in both runningDatas and funcDataMap. The task is taken out of the running
		// list before it is released. It is then dropped from both running maps and recorded as
		// complete with time 0 and no reward taken, which is what lets dailyTaskGotReward send a
		// claim.
		if(!_d.runningDatas.contains(funcID))
		{
			return;
		}
		
		var oneData = _d.funcDataMap.get(funcID);
		if (oneData == null)
		{
			return;
		}
		
		var runningDataMap = _d.runningDatas.get(funcID);
		AchievementData runningData = runningDataMap.get(mainID);
		
		if (runningData == null)
		{
			hme.warnLog("探险副本每日任务完成,但是找不到对应的数据,funcId:", funcID, "taskMainId:", mainID);
			return;
		}

		me.quest.removeRunningTask(runningData.task);
		
		me.quest.releaseTask(runningData.task);
		
		runningDataMap.remove(mainID);
		
		oneData.runningDailyTaskDatas.remove(mainID);
		
		//生成完成数据
		AchievementCompleteData completeData = new AchievementCompleteData();
		completeData.id = mainID;
		completeData.time = 0;
		completeData.hasGotReward = false;
		oneData.completeDailyTaskIDMap.put(mainID, completeData);
	}

	public void RefreshDailyTask(int funcId, IntObjectMap<AchievementData> runningDatas)
	{
		var oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return;
		}
		// Both daily maps are cleared and the function's running data is replaced by the server's
		// map, so tasks missing from it become neither running nor complete.
		oneData.runningDailyTaskDatas.clear();
		oneData.completeDailyTaskIDMap.clear();
		
		_d.runningDatas.put(funcId,runningDatas);
		
		//设置活动的
		runningDatas.forEach((_, data) =>
		{
			AchievementData achievementData=data;
			
			// Same rebuild as afterReadData: bind the task to the daily control type, then mark it
			// running.
			me.quest.reMakeTask(achievementData.task, (int)CompleteTaskCtrlType.AdventureTaskForDaily, achievementData.id);
			
			me.quest.addRunningTask(achievementData.task);

			//补数据
			if (!oneData.runningDailyTaskDatas.contains(data.id))
			{
				// The save entry copies the id and current progress count from the task, so a
				// saved daily entry exists for each running task.
				AchievementSaveData saveData=new AchievementSaveData();
				saveData.id=data.id;
				saveData.num=data.task.num;
				oneData.runningDailyTaskDatas.put(data.id,saveData);
			}
		});
	}

	public bool findOneRewardBos(int funcId)
	{
		var oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return false;
		}

		var mainConfig = GAdventureMainConfig.getG(funcId);
		if (mainConfig == null)
			return false;

		// Picks the first item in config dictionary order that has not already been auto-found and
		// passes isCanFind. The chosen id only gates sending; the request carries just the
		// function ID. Returns true only when the request is sent.
		int findItemId = 0;
		//自动选择 一个能找的宝箱
		foreach (var adventureItemConfig in GAdventureItemConfig.getGDic())
		{
			if (oneData.autoFindItemSet.contains(adventureItemConfig.id))
			{
				continue;
			}
			if (isCanFind(funcId,adventureItemConfig))
			{
				findItemId = adventureItemConfig.id;
				break;
			}
		}
		if (findItemId == 0)
		{
			return false;
		}

		//钱够么
		if (!hme.hrole.hasCurrency(mainConfig.autoFindCost.key,mainConfig.autoFindCost.value))
		{
			return false;
		}

		hme.send(AdventureFindOnItemRequest.create(funcId));

		return true;
	}

	private bool isCanFind(int funcId, GAdventureItemConfig itemConfig)
	{
		// Only build item type 3 qualifies; it must belong to this function, the function must
		// have an entry, and the item must not be collected yet.
		if (itemConfig.adventrueBuildItemType != 3)
		{
			return false;
		}

		if (itemConfig.functionId != funcId)
		{
			return false;
		}

		var oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return false;
		}
		
		//是否已在场景内
		if (oneData.collectionItemSet.contains(itemConfig.id))
		{
			return false;
		}
		
		//检测 道具解锁条件
		//检测 道具是否可以放置  前置道具是否已在场景内
		foreach (int preId in itemConfig.preBuildItemId)
		{
			// A missing prerequisite only blocks when one of its own prerequisites is also
			// missing. Example: A needs B, B needs C, collected {C}: B is missing but C is
			// present, so A counts as findable.
			if (oneData.collectionItemSet.contains(preId))
			{
				continue;
			}
			GAdventureItemConfig config = GAdventureItemConfig.getG(preId);
			if (config.preBuildItemId.Length!=0)
			{
				foreach (int t in config.preBuildItemId)
				{
					if (!oneData.collectionItemSet.contains(t))
					{
						return false;
					}
				}
			}
		}

		return true;
	}

	public void OnFindBox(int funcId, int adventureItemId)
	{
		var  oneData = _d.funcDataMap.get(funcId);
		if (oneData == null)
		{
			return;
		}
		// Recording the id makes findOneRewardBos skip this item from now on.
		oneData.autoFindItemSet.add(adventureItemId);

		Singleton<AdventureControl>.Instance.OnFindBox(adventureItemId);
	}

	public IntSet OpenOrPreEventSet()
	{
		var funcSet = new IntSet();
		// Covers only main configs whose main function is ADVENTURE_BEGINNER. A function is
		// included if it already has fun data, or if any fun event config aimed at it has its
		// prerequisites met but is not unlocked yet. The set removes duplicates.
		GAdventureMainConfig.getGDic().forEach((id, mainConfig) =>
		{
			var funEId = mainConfig.id;
			if (GFunctionConfig.getFunRevertMainID(funEId) == FunctionType.ADVENTURE_BEGINNER)//探险副本的funid
			{
				if (hme.funEventGroup.getFunData(funEId) == null)
				{
					//前置解锁条件存在检查
					foreach (var funEventConfig in GFunEventItemConfig.getGDic())
					{
						if (funEventConfig.functionArgs[0] == funEId &&
						    hme.funEventGroup.CheckPreUnlockArgs(funEventConfig.id) && 
						    !hme.funEventGroup.checkEventUnlock(funEventConfig.id))
						{
							funcSet.add(funEId);
						}
					}
				}
				else
				{
					funcSet.add(funEId);
				}
			}
		});
		return funcSet;
	}
	
	public void ShowHallInitData()
	{
		// Any exception is logged locally and stops the remaining functions from refreshing.
		try
		{
			foreach (var funcId in OpenOrPreEventSet())
			{
				var mainConfig = GAdventureMainConfig.getG(funcId);
				if (mainConfig.hallInitDataId == null)
				{
					// This function is skipped, and the functions after it are still
					// refreshed.
					continue;
				}
				foreach (int tmpDataId in mainConfig.hallInitDataId)
				{
					var dataConfig = GBuildingInitDataConfig.getG(tmpDataId);
					var ctrl = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(dataConfig.type);
					// Each init data entry is refreshed by the controller for its type, with 0 as
					// the second argument.
					ctrl.RefreshData(dataConfig, 0);
				}
			}
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
		}
	}

	public void CheckHallNpcComponent()
	{
		try
		{
			// When an NPC appears under several main configs, the first config reached claims it,
			// because later configs see a positive AdventureFuncId. An exception stops the scan
			// for the remaining NPCs.
			foreach (var mainConfig in GAdventureMainConfig.getGDic())
			{
				foreach (int npcId in mainConfig.hallNpcId)
				{
					CharaterEntity npc = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId);
					if (npc != null)
					{
						var comp = npc.GetTopComponent<CharaterAdventureHallComponent>();
						if (comp == null || comp.AdventureFuncId <= 0)//npc管理已经添加过组件，但活动每日未生效
						{
							// Adds the component when it is missing or has no function id yet,
							// then binds it to this main config.
							comp = ComponentFactory.AddComponent<CharaterAdventureHallComponent>(npc);
							comp.AdventureFuncId = mainConfig.id;
						}
					}
				}
			}
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
		}
	}

	private void LogScorePhaseFinish(int functionId, int lastScore, int nowScore)
	{
		var config = GAdventureMainConfig.getG(functionId);
		// Logs every threshold crossed by this change, meaning above the old score and at most the
		// new one. Example: thresholds [20, 40, 60] going from 30 to 45 logs only 40.
		for (int i = 0; i < config.phasedNeedScores.Length; i++)
		{
			var cut = config.phasedNeedScores[i];
			if (cut > lastScore && cut <= nowScore)
			{
				PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId,cut);
			}
		}
	}
}
