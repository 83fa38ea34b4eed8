/*
 * Tracks a player's progress through the levels of one activity task and turns progress updates
 * into level-up animation steps, a level-sorted local list and reward popups. After data is read,
 * SetCurActivity picks the function id, saved running tasks are handed back to the quest system,
 * and InitData builds the local list and map from the sub-item configs of the current parent.
 * RefreshData either updates the stored entry for a function id and builds animation steps through
 * CreateUpLevelData, or creates a new entry and rebuilds the local data. Reward claims go to the
 * server when online, or are queued as offline work and shown locally. addNum and
 * _taskBattleEndData count battle-end gains until they are cleared.
 */
using System;
using HotfixCore;
using GamePlus.Analysis;
using ShineEngine;

/// <summary>
/// 活动小游戏相关功能
/// </summary>
public class ActivityTaskPart:PlayerBasePart
{
	/// <summary>主角</summary>
	public HPlayer hme;

	/// <summary>
	/// Set by setData; its funcDataMap holds one ActivityTaskData per function id, and
	/// GetDataByFunId hands out clones of those entries.
	/// </summary>
	ActivityTaskPartData _d;

	/// <summary>
	/// Built by InitData and sorted by ascending level, so each entry's index equals its position
	/// here.
	/// </summary>
	SList<HClassUtils.ActivityTaskLocalData> taskDataList;

	/// <summary>
	/// Keyed by level and holding the same objects as taskDataList, so an update made through one
	/// is seen through the other.
	/// </summary>
	IntObjectMap<HClassUtils.ActivityTaskLocalData> taskDataMap;

	/// <summary>
	/// Steps built by the most recent RefreshData that hit an existing entry; null until that
	/// happens.
	/// </summary>
	SList<HClassUtils.ActivityTaskProgressAnimData> activityTaskProgressAnimData;

	/// <summary>当前进度数据（在活动中的任务）</summary>
	private HClassUtils.ActivityTaskLocalData curData;

	/// <summary>
	/// Battle-end gains since the last ClearAddNum: set to 1 when _taskBattleEndData is created and
	/// incremented on each later call.
	/// </summary>
	private int addNum;

	/// <summary>
	/// Null until the first AddTaskBattleEndData and null again after ClearTaskBattleEndData.
	/// </summary>
	private HClassUtils.ActivityTaskBattleEndData _taskBattleEndData;

	/// <summary>
	/// Only ever set, to true, when RefreshData creates the entry for a function id that had none.
	/// </summary>
	private bool onlineOpen;

	/// <summary>
	/// 0 means no open activity; GetOpenActivityTask is the only source of a positive value.
	/// </summary>
	private int curFunctionId;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// Same object as the base player, cast once; the cast throws InvalidCastException if the
		// player is not an HPlayer.
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (ActivityTaskPartData)data;
	}

	public ActivityTaskPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new ActivityTaskPartData();
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	public override void init()
	{
		//task 不能放这里初始化 放到afterRead处理
	}

	/// <summary>
	/// 析构数据(不包括初始化数据)
	/// </summary>
	public override void dispose()
	{

	}

	/// <summary>
	/// Skipped entirely when no activity is open, which leaves taskDataMap and taskDataList null.
	/// Otherwise each non-null saved task is rebuilt under curFunctionId and re-added to the
	/// running tasks, and the local level data is then built.
	/// </summary>
	public override void afterReadData()
	{
		SetCurActivity();
		if (curFunctionId > 0)
		{
			AchievementData[] values = _d.runningDatas.getValues();
			for (int i = values.Length - 1; i >= 0; i--)
			{
				AchievementData t = values[i];
				if (t != null)
				{
					me.quest.reMakeTask(t.task, curFunctionId, t.id);
					me.quest.addRunningTask(t.task);
				}
			}
			InitData();
		}
	}

	public override void construct()
	{
		//所有task数据已经load好了
		me.quest.registTaskRefreshFunc(curFunctionId, taskRefresh);
	}

	protected override void beforeMakeData()
	{
	}

	/// <summary>
	/// 功能开启
	/// </summary>
	public override void onFunctionOpen(int id)
	{
	}

	/// <summary>
	/// 功能关闭
	/// </summary>
	public override void onFunctionClose(int id)
	{
	}

	/// <summary>内容刷新</summary>
	public void taskRefresh(TaskData data)
	{

	}

	public void taskComplete(TaskData data)
	{

	}

	public void OnRefreshData(int funcId, int parentId, int subId, int currNum, int needNum, IntList subList)
	{
		// Public entry point for a progress update; funcId selects the stored entry, and subList
		// carries the sub ids completed by this update.
		RefreshData(funcId, parentId, subId, currNum, needNum, subList);
	}

	public void ClearAddNum()
	{
		addNum = 0;
	}

	private void RefreshData(int funcId, int parentId, int subId, int currNum, int needNum, IntList subList)
	{
		ActivityTaskData data;
		if (_d.funcDataMap.contains(funcId))
		{
			data = _d.funcDataMap.get(funcId);
			// Any completed sub starts a new timing phase.
			if (subList.Count > 0)
			{
				data.startTime = DateControl.getTimeMillis();
			}
			// Must run before the three assignments below, because the steps are built from the
			// old sub id and count stored in data.
			activityTaskProgressAnimData = CreateUpLevelData(parentId, data.currSubId, data.currTask.num, subId, currNum, subList);
			data.currParentId = parentId;
			data.currSubId = subId;
			data.currTask.num = currNum;
		}
		else
		{
			// First update for this function id: the activity is re-resolved and an entry is
			// stored with zero progress, not currNum. The local data is rebuilt and the
			// online-open event is dispatched.
			SetCurActivity();
			ActivityTaskData newData = new ActivityTaskData();
			newData.unreceivedReward = new IntList();
			newData.currParentId = parentId;
			newData.currSubId = subId;
			newData.currTask = new AchievementSaveData();
			newData.currTask.num = 0;
			newData.startTime = DateControl.getTimeMillis();
			_d.funcDataMap.put(funcId, newData);
			InitData();
			onlineOpen = true;
			hme.dispatch(GameEventType.ActivityJIgsawTaskOnlineOpen);
		}
	}

	public bool IsOnLineOpen()
	{
		return onlineOpen;
	}

	public SList<HClassUtils.ActivityTaskProgressAnimData> GetActivityTaskProgressAnimData()
	{
		return activityTaskProgressAnimData;
	}

	private void UpdateActivityTaskLocalData(GActivityTaskSubItemConfig config)
	{
		// Does nothing when the config's level has no local entry; taskDataMap must already have
		// been built by InitData.
		if(taskDataMap.contains(config.level))
		{
			HClassUtils.ActivityTaskLocalData data = taskDataMap.get(config.level);
			UpdateActivityTaskLocalData(data, config);
		}
	}

	private void UpdateActivityTaskLocalData(HClassUtils.ActivityTaskLocalData itemData, GActivityTaskSubItemConfig data)
	{
		itemData.parentId = data.parentId;
		itemData.subId = data.id;
		itemData.needNum = data.needNum;
		itemData.level = data.level;
		// Several show items make a box with a count of 1, using boxIcon as a spine icon when it
		// is set, otherwise the first item's icon. A single item uses its own icon and count. A
		// null or empty list leaves every reward field except rewardId unchanged.
		SList<ItemData> showItem = RewardConfig.get(data.rewardId).getShowItems();
		itemData.rewardId = data.rewardId;
		if (showItem != null && showItem.Count > 0)
		{
			if (showItem.Count > 1)
			{
				if(string.IsNullOrEmpty(data.boxIcon))
				{
					itemData.isSpineIcon = false;
					itemData.rewardIcon = showItem[0].config.icon;
				}
				else
				{
					itemData.rewardIcon = data.boxIcon;
					itemData.isSpineIcon = true;
				}
				
				itemData.rewardNum = 1;
				itemData.isRewardBox = true;
			}
			else
			{
				itemData.isSpineIcon = false;
				itemData.rewardIcon = showItem[0].config.icon;
				itemData.rewardNum = showItem[0].num;
				itemData.isRewardBox = false;
			}
		}
	}

	/// <summary>
	/// Example: from level 2 holding 4, subList holds the level 2 and level 3 subs, and the new sub
	/// reaches 1. Steps: level 2 from 4 to its needNum, level 3 from 0 to its needNum, then the new
	/// sub from 0 to 1. Each completed sub also logs a tracking event and refreshes its local
	/// entry. With an empty subList, one step is made only if the sub is unchanged and the count
	/// rose.
	/// </summary>
	private SList<HClassUtils.ActivityTaskProgressAnimData> CreateUpLevelData(int parentId, int currSubId, int curNum, int newSubId, int newNum, IntList subList)
	{
		SList<HClassUtils.ActivityTaskProgressAnimData> animDataList = new SList<HClassUtils.ActivityTaskProgressAnimData>();
		GActivityTaskSubItemConfig fromConfig = GActivityTaskSubItemConfig.getG(parentId, currSubId);
		if (subList.Count > 0)
		{
			for (int i = 0; i < subList.Count; i++)
			{
				GActivityTaskSubItemConfig config = GActivityTaskSubItemConfig.getG(parentId, subList[i]);
				if (config != null)
				{
					HClassUtils.ActivityTaskProgressAnimData data = new HClassUtils.ActivityTaskProgressAnimData();
					data.subId = config.id;
					data.parentId = parentId;
					data.needNum = config.needNum;
					data.toNum = config.needNum;
					data.level = config.level;
					// Only the level the player was on starts from saved progress; later completed
					// levels animate from 0.
					if (config.level == fromConfig.level)
					{
						data.num = curNum;
					}
					else
					{
						data.num = 0;
					}

					ActivityTaskPoint(config.level,config.needNum,parentId, config.rewardId);
					UpdateActivityTaskLocalData(config);
					animDataList.add(data);
				}
			}
			// A new sub id of 0 or less adds no trailing step for a next level.
			if (newSubId>0)
			{
				GActivityTaskSubItemConfig newConfig = GActivityTaskSubItemConfig.getG(parentId, newSubId);
				HClassUtils.ActivityTaskProgressAnimData data1 = new HClassUtils.ActivityTaskProgressAnimData();
				data1.needNum = newConfig.needNum;
				data1.toNum = newNum;
				data1.num = 0;
				data1.level = newConfig.level;
				data1.subId = newConfig.id;
				data1.parentId = parentId;
				animDataList.add(data1);
			}
		}
		else
		{
			if(currSubId == newSubId)
			{
				if(curNum < newNum)
				{
					GActivityTaskSubItemConfig newConfig = GActivityTaskSubItemConfig.getG(parentId, newSubId);
					HClassUtils.ActivityTaskProgressAnimData data1 = new HClassUtils.ActivityTaskProgressAnimData();
					data1.needNum = newConfig.needNum;
					data1.toNum = newNum;
					data1.num = curNum;
					data1.level = newConfig.level;
					data1.subId = newConfig.id;
					data1.parentId = parentId;
					animDataList.add(data1);
				}
			}
		}
		return animDataList;
	}

	public void UpdateCurData(HClassUtils.ActivityTaskProgressAnimData animData = null)
	{
		// Works on a clone. When currSubId is 0 or less, the previous curData is kept but its
		// subId is set to -1, which makes IsActivityOpen return false.
		ActivityTaskData data = GetCurDataByFunID();
		if (data.currSubId > 0)
		{
			GActivityTaskSubItemConfig config = GActivityTaskSubItemConfig.getG(data.currParentId, data.currSubId);
			UpdateActivityTaskLocalData(config);
			curData = taskDataMap.get(config.level);
		}
		curData.num = data.currTask.num;
		curData.startTime = data.startTime;
		if (data.currSubId <= 0)
		{
			curData.subId = -1;
		}
		ClearAddNum();
	}

	public void AddTaskBattleEndData()
	{
		// First call takes the icon from the item config of the current parent. Example: three
		// calls with no clear in between leave num at 3 and addNum at 3.
		if(_taskBattleEndData == null)
		{
			_taskBattleEndData = new HClassUtils.ActivityTaskBattleEndData();
			ActivityTaskData data = GetCurDataByFunID();
			GActivityTaskItemConfig config = GActivityTaskItemConfig.getG(curFunctionId, data.currParentId);
			_taskBattleEndData.icon = config.icon;
			_taskBattleEndData.num = 1;
			addNum = 1;
		}
		else
		{
			addNum++;
			_taskBattleEndData.num += 1;
		}
	}

	public HClassUtils.ActivityTaskBattleEndData GetTaskBattleEndData()
	{
		return _taskBattleEndData;
	}

	public void ClearTaskBattleEndData()
	{
		_taskBattleEndData = null;
	}

	/// <summary>
	/// 获取当前funcId下的数据
	/// </summary>
	/// <returns></returns>
	public ActivityTaskData GetCurDataByFunID()
	{
		// Returns a clone, so changes made to the result are not written back to the saved entry.
		if(curFunctionId > 0)
		{
			return GetDataByFunId(curFunctionId);
		}
		return null;
	}

	/// <summary>
	/// 根据functionId获取clone一份数据（可以通过其他活动任务传funcId，以获取不同id）
	/// </summary>
	/// <param name="funcId"></param>
	/// <returns></returns>
	public ActivityTaskData GetDataByFunId(int funcId)
	{
		if (!_d.funcDataMap.contains(funcId))
		{
			return null;
		}
		return (ActivityTaskData)_d.funcDataMap.get(funcId).clone();
	}

	/// <summary>
	/// 当前活动功能是否处于开启状态
	/// </summary>
	/// <returns></returns>
	public bool IsActivityOpen()
	{
		//只有这两个条件都满足，活动才算开启
		if (!CheckOpenByActivityId())
		{
			return false;
		}
		// Needs both the open event and a current local entry with a positive sub id.
		if (curData != null)
		{
			if (curData.subId <= 0)
			{
				return false;
			}
		}
		else
		{
			return false;
		}
		return true;
	}

	private void InitData()
	{
		// Rebuilt from scratch. On the early return below, the map and list are empty rather than
		// null and the curData field is left as it was.
		taskDataMap = new IntObjectMap<HClassUtils.ActivityTaskLocalData>();
		taskDataList = new SList<HClassUtils.ActivityTaskLocalData>();
		LongObjectMap<GActivityTaskSubItemConfig> dataMap = GActivityTaskSubItemConfig.getGDic();
		// This local shadows the field; the field is set through this.curData further down.
		ActivityTaskData curData = GetCurDataByFunID();
		if (curData == null || curData.currSubId <= 0)
		{
			return;
		}

		GActivityTaskSubItemConfig config = GActivityTaskSubItemConfig.getG(curData.currParentId, curData.currSubId);
		GActivityTaskItemConfig itemConfig = GActivityTaskItemConfig.getG(curFunctionId, curData.currParentId);
		int maxLv = 0;
		// Per level, the first config met wins. Example: current level 2 needing 10 with 4 saved
		// gives level 1 at its needNum, level 2 at 4 and level 3 at 0, with maxLv 3.
		dataMap?.forEachValue(data =>
		{
			if (data.parentId == curData.currParentId)
			{
				if (!taskDataMap.contains(data.level))
				{
					if (data.level > maxLv)
					{
						maxLv = data.level;
					}

					HClassUtils.ActivityTaskLocalData localData = new HClassUtils.ActivityTaskLocalData();
					localData.icon = itemConfig.icon;

					UpdateActivityTaskLocalData(localData, data);

					if (config.level == data.level)
					{
						localData.num = curData.currTask.num;
					}
					else if (config.level > data.level)
					{
						localData.num = localData.needNum;
					}
					else
					{
						localData.num = 0;
					}

					taskDataMap.put(data.level, localData);
					taskDataList.add(localData);
				}
			}
		});
		// Sorting comes before indexes are assigned, so index follows level order.
		SortTaskList();
		for (int i = 0; i < taskDataList.Count; i++)
		{
			if (taskDataList[i].level == config.level)
			{
				taskDataList[i].subId = config.id;
				taskDataList[i].needNum = config.needNum;
				taskDataList[i].num = curData.currTask.num;
				taskDataList[i].startTime = curData.startTime;
				this.curData = taskDataList[i];
			}
			taskDataList[i].maxLv = maxLv;
			taskDataList[i].index = i;
		}
	}

	public SList<HClassUtils.ActivityTaskLocalData> GetActivityTaskLocalList()
	{
		return taskDataList;
	}

	public HClassUtils.ActivityTaskLocalData GetActivityTaskLocalData(int level)
	{
		if(taskDataMap != null)
		{
			if(taskDataMap.contains(level))
			{
				return taskDataMap.get(level);
			}
		}
		return null;
	}

	private void SortTaskList()
	{
		// The comparer never returns 0, which is acceptable here only because taskDataMap already
		// keeps one entry per level.
		taskDataList.sort((HClassUtils.ActivityTaskLocalData a, HClassUtils.ActivityTaskLocalData b) =>
		{
			if (a.level > b.level)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		});
	}

	public HClassUtils.ActivityTaskLocalData GetCurData()
	{
		return curData;
	}

	/// <summary>
	/// 发送领取奖励请求
	/// </summary>
	/// <param name="functionID">活动ID</param>
	public void SendReceivedReward(int functionID, SList<HClassUtils.ActivityTaskProgressAnimData> rewardList = null)
	{
		// Offline, the claim is queued for later sync and the reward of the current sub is shown
		// straight away.
		if(hme.hsystem.checkOnline())
		{
			me.send(ActivityTaskReceivedRewardRequest.create(functionID));
		}
		else
		{
			SendReceivedRewardCW(functionID);
			OnActivityTaskReceivedRewardCW(curData.parentId, curData.subId);
		}
	}

	private void OnActivityTaskReceivedRewardCW(int parentId, int subId)
	{
		IntList arr = new IntList();
		GActivityTaskSubItemConfig config = GActivityTaskSubItemConfig.getG(parentId, subId);
		arr.add(config.rewardId);
		// Passes 0 as the function id and reuses the success path to show the single reward.
		OnActivityTaskReceivedReward(0, true ,arr);
	}

	public void SendReceivedRewardCW(int functionId)
	{
		var work = new ActivityTaskReceivedRewardCWData();
		work.funcId = functionId;
		GameC.offline.addOfflineWork(work);
	}

	public void OnActivityTaskReceivedReward(int funId, bool success ,IntList rewards)
	{
		// Gathers the show items of every reward config that is found; a failed claim or an empty
		// result opens no popup.
		if(success)
		{
			//奖励弹窗展示
			SList<ItemData> rewardItemList = new SList<ItemData>();
			if (rewards != null && rewards.Count > 0)
			{
				for (int i = 0; i < rewards.Count; i++)
				{
					RewardConfig c = RewardConfig.get(rewards[i]);
					if(c != null)
					{
						SList<ItemData> itemList = c.getShowItems();
						rewardItemList.addArr(itemList.getArr());
					}
				}
			}
			if (rewardItemList.Count > 0)
			{
				HGameUI.awesomeItem.Open(true, rewardItemList);
			}
		}
	}

	public string GetScoreIcon()
	{
		if(curData != null)
		{
			return curData.icon;
		}
		return "";
	}

	public int GetAddNum()
	{
		// Reports 0 when the activity is closed or the player is offline; GetGameAddNum returns
		// the raw count.
		if(CheckOpenByActivityId())
		{
			if (hme.hsystem.checkOnline())
			{
				return addNum;
			}
			else
			{
				return 0;
			}
		}
		return 0;
	}

	public int GetGameAddNum()
	{
		return addNum;
	}

	public bool CheckOpenByActivityId()
	{
		if (curFunctionId > 0 && hme.funEventGroup.isEventOpen(FunctionId.ActivityTask))
		{
			return true;
		}
		return false;
	}

	public void SetCurActivity()
	{
		// The function id is stored as a positive value or 0.
		var functionId = GetOpenActivityTask();
		if (functionId > 0)
		{
			curFunctionId = functionId;
		}
		else
		{
			curFunctionId = 0;
		}
	}

	public int GetFunctionId()
	{
		return curFunctionId;
	}

	/// <summary>
	/// 获取当前玩家拥有的最新的小游戏活动
	/// </summary>
	/// <returns></returns>
	public int GetOpenActivityTask()
	{
		// The result is either FunctionId.ActivityTask, when a main config has that id and its
		// event is open, or 0.
		var activityTaskConfigs = GActivityTaskMainConfig.getGDic().getValueList();
		if (activityTaskConfigs == null || activityTaskConfigs.Count <= 0)
		{
			return 0;
		}

		for (int i = 0; i < activityTaskConfigs.Count; i++)
		{
			var config = activityTaskConfigs[i];
			if (config != null && config.id == FunctionId.ActivityTask && hme.funEventGroup.isEventOpen(FunctionId.ActivityTask))
			{
				return config.id;
			}
		}
		return 0;
	}

	private void ActivityTaskPoint(int lv, int needNum, int parentID, int rewardId)
	{
		// Logs one tracking event per completed phase, called from CreateUpLevelData.
		EventTracker.Instance().Add("task_level", lv)
			.Add("task_neednum", needNum)
			.Add("task_parentid", parentID)
			.Add("task_rewardid",rewardId)
			.LogEvent("activitytask_phase_finish");
	}
}
