/*
 * Client logic for the grid task activity. Each function id has a GridTaskData in funcMap holding
 * per-day task item lists, a score, and records of claimed score rewards and daily gift boxes; the
 * quest tasks of the current day sit in runningDataMap keyed by grid task id and are registered
 * with the quest system. Quest callbacks mark items finished and drop their tasks. The request
 * methods validate against local data before sending, and the matching On methods repeat the
 * checks, apply the server's confirmation, add score, log any score thresholds crossed, refresh
 * the red point and dispatch an event. OnRefreshDayData must fill funcMap first, since DayIndex
 * and the reward methods read it.
 */
using PeltaLor.utils;
using Facebook.MiniJSON;
using System;
using System.Linq;
using ShineEngine;

/// <summary>
/// 格子任务活动部件(logic)
/// </summary>
public class GridTaskPart:PlayerBasePart
{
	public HPlayer hme;

	GridTaskPartData _d;

	/// <summary>保存领取格子得分的独立数据</summary>
	public SList<ItemData> receiveGridScoreReward;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(GridTaskPartData)data;
	}

	/// <summary>获取部件数据</summary>
	public GridTaskPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GridTaskPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	//read
	public override void afterReadData()
	{
		// The function id is resolved once, from the first stored entry: its grid task config's
		// funcID, or 944 when that entry has no config. Every stored task is then re-made under
		// that single id.
		int funcID=-1;
		_d.runningDataMap.forEach((k,v)=> {

			if (funcID==-1)
			{
				GGridTaskConfig cfg=GGridTaskConfig.getG(k);
				
				if (cfg!=null)
				{
					funcID=cfg.funcID;
				}

				if (funcID==-1)
				{
					funcID=944;
				}
			}

			me.quest.reMakeTask(v.task,funcID,k);
			me.quest.addRunningTask(v.task);

		});
	}

	public override void construct()
	{
		// Refresh and completion callbacks are registered under the id of every main config, which
		// is the function id that tasks are re-made under, so both taskRefresh and taskComplete
		// receive grid task updates.
		GGridTaskMainConfig.getGDic().forEachValue(data=> {

			me.quest.registTaskRefreshFunc(data.id,taskRefresh);
			me.quest.registTaskCompleteFunc(data.id,taskComplete);

		});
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

	public override void onActivityClose(int id,bool atTime)
	{
		// Activities whose function has no main config are ignored. For a grid task activity every
		// running task is dropped, including those of other functions, since RemoveRunningTask
		// clears the whole map.
		GGridTaskMainConfig mainCfg=GGridTaskMainConfig.getG(GActivityConfig.getG(id).functionID);
		if (mainCfg==null)
			return;

		RemoveRunningTask();
	}

	/// <summary>任务被刷新</summary>
	private void taskRefresh(TaskData data)
	{
		hme.debugLog("格子任务活动,任务刷新,functionID:",data.funcID,"num:",data.num,"mainID",data.mainID);
		// A refresh that already reaches completion goes through taskComplete as well, so
		// completion is handled whichever callback fires.
		if(data.isComplete()) { taskComplete(data); }
	}

	/// <summary>任务完成时</summary>
	private void taskComplete(TaskData data)
	{
		// taskStatus holds the main id only while this call runs, so a nested callback for the
		// same task returns at once. Tasks of an activity that can no longer be joined are ignored
		// and stay registered.
		if(taskStatus.contains(data.mainID)) {
			return; 
		}
		if(!IsRunning(data.funcID)) {
			return; 
		}
		taskStatus.put(data.mainID, data.funcID);

		// Only the current day's list, under the highest day key, is scanned. The matching item is
		// flagged finished; a missing config is logged and the scan moves on without dispatching
		// GridTask_TaskFinish.
		GridTaskData taskData=_d.funcMap.get(data.funcID);
		int dayIndex = DayIndex(data.funcID);
		foreach(var item in taskData.taskList.get(dayIndex))
		{
			if(item.gridTaskId == data.mainID)
			{
				item.isFinish=true;

				GGridTaskConfig cfg=GGridTaskConfig.getG(item.gridTaskId);
				if (cfg==null)
				{
					me.errorLog("格子任务活动,任务完成,任务配置错误,functionID",data.funcID,"mainID",data.mainID);
					continue;
				}
				hme.debugLog("格子任务活动,任务完成,functionID:",data.funcID,"gridTaskId:",item.gridTaskId,"score:",taskData.score,"mainID",data.mainID);
				hme.dispatch(GameEventType.GridTask_TaskFinish);
				RefreshRedPoint(data.funcID);

				break;
			}
		}
		// The running task is removed whether or not a matching item was found.
		RemoveTask(data);
		taskStatus.remove(data.mainID);//不可以解注册这个任务，后面需要刷新数据后重新构建任务
	}


	/// <summary>刷新天数数据</summary>
	public void OnRefreshDayData(int funcId, int dayIndex, IntObjectMap<AchievementData> runningDataMap , SList<GridTaskItemData> taskItemDataList, GridTaskData gridTaskData)
	{
		//账号数据
		if (taskItemDataList==null)
		{
			// With no item list this is the account snapshot: it is stored only the first time for
			// a function, and only the tasks of the given day are registered.
			if (_d.funcMap.contains(funcId))
				return;
			_d.funcMap.put(funcId,gridTaskData);
			foreach (GridTaskItemData item in gridTaskData.taskList[dayIndex])
			{
				RefreshRunningTaskData(funcId,item);
			}
		}
		else
		{
			// Otherwise it is a new day. It is ignored when the function has no data yet or
			// already holds that day; if not, the list is added, every running task of every
			// function is dropped, and the new day's tasks are registered. With days 0 and 1
			// stored, a push for day 2 replaces day 1's running tasks and makes DayIndex return 2.
			GridTaskData gridTaskDat=_d.funcMap.get(funcId);
			if (gridTaskDat==null)
				return;
			if (gridTaskDat.taskList.contains(dayIndex))
				return;
			gridTaskDat.taskList.put(dayIndex,taskItemDataList);
			RemoveRunningTask();
			foreach (GridTaskItemData item in taskItemDataList)
			{
				RefreshRunningTaskData(funcId,item);
			}
		}
		RefreshRedPoint(funcId);
	}

	public void RefreshRunningTaskData(int functionId, GridTaskItemData itemData)
	{
		// Items without a task are skipped. The entry is keyed by grid task id, so a second call
		// for the same id replaces the stored AchievementData, whose id is the function id.
		if (itemData.taskData==null)
			return;
		AchievementData achievementData=new AchievementData();
		achievementData.id=functionId;
		achievementData.task=itemData.taskData;

		me.quest.reMakeTask(achievementData.task,functionId,itemData.gridTaskId);
		me.quest.addRunningTask(achievementData.task);

		_d.runningDataMap.put(itemData.gridTaskId,achievementData);
	}

	/// <summary> 现在处于哪一天的任务 </summary>
	public int DayIndex(int funcID)
	{
		// The current day is the largest key in taskList, so keys 0, 1 and 3 give 3. Callers need
		// funcMap to hold the function with at least one day.
		var taskData=_d.funcMap.get(funcID);
		return taskData.taskList.getSortedKeyList().Last();
	}

	/// <summary> 检查活动是否在进行中 </summary>
	private bool IsRunning(int functionId)
	{
		// A function without an activity id above zero counts as not running and is logged as an
		// error.
		int actId = GActivityConfig.getIDByFunctionID(functionId);
		if(actId <= 0)
		{
			me.errorLog("格子任务活动,活动Id获取异常,functionId", functionId);
			return false;
		}
		return hme.hactivity.checkCanJoinActivityForG(actId, false);
	}

	/// <summary>
	/// 移除任务
	/// </summary>
	private void RemoveTask(TaskData data)
	{
		// Only tasks with a config are taken out of the quest system, but the runningDataMap entry
		// for the main id is removed in every case.
		if(data.config != null)
		{
			me.quest.removeRunningTask(data);
			me.quest.releaseTask(data);
		}
		_d.runningDataMap.remove(data.mainID);
	}

	private void RemoveRunningTask()
	{
		// Same rule as RemoveTask, applied to each entry before the whole map is cleared.
		_d.runningDataMap.forEachS((i,data)=> {

			if (data.task.config!=null)
			{
				me.quest.removeRunningTask(data.task);
				me.quest.releaseTask(data.task);
			}

		});
		_d.runningDataMap.clear();
	}

	/// <summary>领取积分奖励</summary>
	public void GetScoreReward(int funcId, int index)
	{
		// Checks run in order: data present, activity joinable, index not yet claimed, and score
		// at least the reward's threshold key. Only then is the request sent, and nothing changes
		// locally until OnGetScoreReward.
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,积分奖励,数据不存在,functionID",funcId,index);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,积分奖励,活动已关闭,functionID",funcId,index);
			return;
		}
		if (taskData.scoreRecord.contains(index))
		{
			me.errorLog("格子任务活动,积分奖励,积分奖励已领取,functionID",funcId,index);
			return;
		}
		if (GGridTaskMainConfig.getG(funcId).scoreRewards[index].key > taskData.score)
		{
			me.errorLog("格子任务活动,积分奖励,积分未达到,functionID",funcId,index);
			return;
		}

		hme.send(GridTaskScoreRewardRequest.create(funcId, index),false);
	}

	/// <summary>领取积分奖励成功返回时</summary>
	public void OnGetScoreReward(int funcId, int index)
	{
		// The server reply repeats the first three checks, so a reply for an index already
		// recorded changes nothing; otherwise the index is added to scoreRecord.
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,积分奖励,数据不存在,functionID",funcId,index);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,积分奖励,活动已关闭,functionID",funcId,index);
			return;
		}
		if (taskData.scoreRecord.contains(index))
		{
			me.errorLog("格子任务活动,积分奖励,积分奖励已领取,functionID",funcId,index);
			return;
		}
		taskData.scoreRecord.add(index);

		me.debugLog("格子任务活动,积分奖励,领取成功,functionID:",funcId,"index:",index);
		RefreshRedPoint(funcId);
		hme.dispatch(GameEventType.GridTask_GiveUpScoreReward,new int[]{funcId,index});
	}

	/// <summary>领取宝箱奖励</summary>
	public void GetGiftReward(int funcId, int dayIndex)
	{
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,宝箱奖励,数据不存在,functionID",funcId,dayIndex);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,宝箱奖励,活动已关闭,functionID",funcId,dayIndex);
			return;
		}

		if (taskData.giftRecord.contains(dayIndex))
		{
			me.errorLog("格子任务活动,宝箱奖励,已领取过,functionID",funcId,dayIndex);
			return;
		}
		SList<GridTaskItemData> taskItemDataList = taskData.taskList.get(dayIndex);
		if (taskItemDataList==null)
		{
			me.errorLog("格子任务活动,宝箱奖励,没有记录,functionID",funcId,dayIndex);
			return;
		}
		// A day's box can be requested only when every item is finished or supplemented; the first
		// item that is neither is named in the error log.
		bool allTaskFinish=true;
		int gridTaskId = 0;
		foreach (GridTaskItemData item in taskItemDataList)
		{
			if (!item.isFinish&&!item.supplement)
			{
				allTaskFinish=false;
				gridTaskId = item.gridTaskId;
				break;
			}
		}
		if (!allTaskFinish)
		{
			me.errorLog("格子任务活动,宝箱奖励,还有未完成的任务,functionID",funcId,"dayIndex",dayIndex,"gridTaskId",gridTaskId);
			return;
		}

		hme.send(GridTaskGiftRewardRequest.create(funcId,dayIndex),false);
	}

	public void OnGetGiftReward(int funcId, int dayIndex)
	{
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,宝箱奖励,数据不存在,functionID",funcId,dayIndex);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,宝箱奖励,活动已关闭,functionID",funcId,dayIndex);
			return;
		}

		if (taskData.giftRecord.contains(dayIndex))
		{
			me.errorLog("格子任务活动,宝箱奖励,已领取过,functionID",funcId,dayIndex);
			return;
		}

		// giftRecord is updated only here, after the server confirmed, which is what
		// HasReceiveGiftBox and the red point check read.
		taskData.giftRecord.add(dayIndex);

		hme.debugLog("格子任务活动,宝箱奖励,领取成功,functionID:",funcId,"dayIndex:",dayIndex);

		RefreshRedPoint(funcId);
		hme.dispatch(GameEventType.GridTask_GiveUpGiftReward,new int[]{funcId,dayIndex});
	}

	/// <summary>补偿</summary>
	public void SupplementGiftReward(int funcId, int dayIndex, int gridTaskId, bool allSupplement)
	{
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,宝箱奖励,数据不存在,functionID",funcId,dayIndex);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,宝箱奖励,活动已关闭,functionID",funcId,dayIndex);
			return;
		}
		// Only earlier days can be supplemented, never the current day.
		int today=DayIndex(funcId);
		if(today == dayIndex)
		{
			me.errorLog("格子任务活动,不能补签当天的任务,functionID",funcId,dayIndex);
			return;
		}

		SList<GridTaskItemData> gridTaskItemList=taskData.taskList.get(dayIndex);
		int totalNeedDiamonds=0;
		IntList supplementTaskIds = new IntList();
		// Items already rewarded or supplemented are skipped. With allSupplement every remaining
		// item's cost is added; otherwise only the item matching gridTaskId is added and the loop
		// stops. For two remaining items costing 20 and 30, the total is 50 for all, or 30 for the
		// second alone.
		foreach (var item in gridTaskItemList)
		{
			if (item.isReward || item.supplement) {
				continue; 
			}

			//还有未完成且未补签的任务
			GGridTaskConfig cfg=GGridTaskConfig.getG(item.gridTaskId);
			if (allSupplement)		//全部补偿
			{
				totalNeedDiamonds += hme.gridTask.GetSupplementCost(funcId, item.gridTaskId);
				supplementTaskIds.add(item.gridTaskId);
			}
			else if(item.gridTaskId == gridTaskId)	//某个任务补偿
			{
				totalNeedDiamonds += hme.gridTask.GetSupplementCost(funcId, item.gridTaskId);
				supplementTaskIds.add(item.gridTaskId);
				break;
			}
		}

		//判断金币数量
		if (hme.hrole.hasCurrency(CurrencyType.Money,totalNeedDiamonds))
		{
			hme.send(GridTaskSupplementRequest.create(funcId,dayIndex,gridTaskId, allSupplement),false);
		}
		else
		{
			hme.debugLog("格子任务活动,补偿奖励,补偿失败金币不足,functionID:",funcId,"dayIndex:",dayIndex);
		}
	}

	public void OnGridTaskSupplement(int funcId, int dayIndex, IntList gridTaskIds)
	{
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,宝箱奖励,数据不存在,functionID",funcId,dayIndex);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,宝箱奖励,活动已关闭,functionID",funcId,dayIndex);
			return;
		}

		// Only ids listed by the server are marked supplemented, each adding its config score.
		// With an old score of 40 and two tasks worth 10 each, the score becomes 60 and thresholds
		// in (40, 60] are logged.
		int oldScore = taskData.score;
		foreach (GridTaskItemData item in taskData.taskList.get(dayIndex))
		{
			if (gridTaskIds.contains(item.gridTaskId))
			{
				GGridTaskConfig cfg=GGridTaskConfig.getG(item.gridTaskId);

				item.supplement=true;
				taskData.score+=cfg.score;
			}
		}
		LogScorePhaseFinish(funcId, oldScore, taskData.score);
		hme.debugLog("格子任务活动,补偿奖励,补偿成功,functionID:",funcId,"dayIndex:",dayIndex,"list:",Json.Serialize(gridTaskIds.toNatureList()));

		RefreshRedPoint(funcId);
		hme.dispatch(GameEventType.GridTask_GiveSupplementTask,
			new object[] {funcId,dayIndex,gridTaskIds});
	}

	/// <summary>
	/// 任务奖励
	/// </summary>
	/// <param name="funcId"></param>
	/// <param name="gridTaskId"></param>
	public void TaskFinishReward(int funcId, int gridTaskId)
	{
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,任务完成奖励,数据不存在,functionID",funcId);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,任务完成奖励,活动已关闭,functionID",funcId);
			return;
		}
		
		// Only an item of the current day can be rewarded, and only once it is finished and not
		// yet rewarded.
		int dayIndex=DayIndex(funcId);
		var taskItemDataList=taskData.taskList.get(dayIndex);
		if (taskItemDataList==null)
		{

			me.errorLog("格子任务活动,任务完成奖励,任务数据错误,functionID",funcId,dayIndex);
			return;
		}
		foreach (GridTaskItemData item in taskItemDataList)
		{
			if (item.gridTaskId==gridTaskId)
			{
				if(item.isFinish&&!item.isReward)
				{
					hme.send(GridTaskFinishRewardRequest.create(funcId,gridTaskId),false);
				}
				else
				{
					me.errorLog("格子任务活动,任务完成奖励,任务未完成或已领取,functionID",funcId,dayIndex);
				}
				break;
			}
		}
	}

	public void OnTaskFinishReward(int funcId, int gridTaskId)
	{
		GridTaskData taskData=_d.funcMap.get(funcId);
		if (taskData==null)
		{
			me.errorLog("格子任务活动,任务完成奖励,数据不存在,functionID",funcId);
			return;
		}
		if(!IsRunning(funcId))
		{
			me.errorLog("格子任务活动,任务完成奖励,活动已关闭,functionID",funcId);
			return;
		}
		
		int dayIndex=DayIndex(funcId);
		var taskItemDataList=taskData.taskList.get(dayIndex);
		if (taskItemDataList==null)
		{

			me.errorLog("格子任务活动,任务完成奖励,任务数据错误,functionID",funcId,dayIndex);
			return;
		}

		// A matching item adds its config score, gets the finish time in seconds and is marked
		// rewarded. With no match the score is unchanged and the phase log finds no thresholds.
		int oldScore = taskData.score;
		foreach (GridTaskItemData item in taskItemDataList)
		{
			if (item.gridTaskId==gridTaskId)
			{
				GGridTaskConfig cfg=GGridTaskConfig.getG(gridTaskId);

				taskData.score+=cfg.score;
				item.finishTime=DateControl.getTimeSeconds();
				item.isReward=true;
				hme.debugLog("格子任务活动,任务完成奖励成功,functionID:",funcId,"dayIndex:",dayIndex);
				break;
			}
		}
		LogScorePhaseFinish(funcId, oldScore, taskData.score);
		RefreshRedPoint(funcId);
		hme.dispatch(GameEventType.GridTask_TaskFinishReward,new int[] {funcId,gridTaskId});
	}

	public void addScore(int functionID, int score)
	{
		GridTaskData taskData=_d.funcMap.get(functionID);
		if (taskData==null) { return; }

		// The previous score is rebuilt as the new score minus the added amount, so adding 15 to
		// 90 logs thresholds in (90, 105].
		taskData.score += score;
		LogScorePhaseFinish(functionID, taskData.score - score, taskData.score);
		RefreshRedPoint(functionID);
	}

	public int GetRunningTaskNum(int gridTaskId)
	{
		// Returns 0 when the grid task has no running entry.
		var achievementData=_d.runningDataMap.get(gridTaskId);
		if (achievementData==null)
			return 0;
		return achievementData.task.num;
	}

	public int GetGridTaskScore(int functionId)
	{
		GridTaskData taskData=_d.funcMap.get(functionId);
		if (taskData==null)
			return 0;

		return taskData.score;
	}

	public bool HasReceiveGiftBox(int functionId, int day)
	{
		GridTaskData taskData=_d.funcMap.get(functionId);
		if (taskData==null)
			return false;
		return taskData.giftRecord.contains(day);
	}

	public bool CheckReceiveAward(int functionId, int day)
	{
		GridTaskData taskData=_d.funcMap.get(functionId);
		if (taskData==null)
			return false;
		// Looks the given value up in scoreRecord, the set that OnGetScoreReward fills with score
		// reward indexes.
		return taskData.scoreRecord.contains(day);
	}

	public SList<GridTaskItemData> GetGridTask(int functionId, int day)
	{
		GridTaskData taskData=_d.funcMap.get(functionId);
		if (taskData==null)
			return null;
		return taskData.taskList.get(day);
	}

	//获取补偿的价格
	public int GetSupplementCost(int functionId, int taskId)
	{
		GridTaskData taskData=_d.funcMap.get(functionId);
		if (taskData==null)
			return 0;

		// The cost depends on the join level stored with the function's data; it is 0 when no data
		// is stored.
		return GGridTaskConfig.getSupplementCost(functionId, taskId, taskData.joinLevel);
	}

	void RefreshRedPoint(int functionId)
	{
		// The single GridTaskEnter red point is refreshed, whatever the function id.
		HGameC.redPoint.refreshOne(RedPointType.GridTaskEnter);
	}

	//红点
	public bool HasRedPoint()
	{
		// The function id is resolved as in afterReadData, from the first running entry. With no
		// running entries it stays -1, and the missing funcMap entry then makes the method return
		// false.
		int functionId=-1;
		_d.runningDataMap.forEach((k,v)=> {

			if (functionId==-1)
			{
				GGridTaskConfig cfg=GGridTaskConfig.getG(k);
				
				if (cfg!=null)
				{
					functionId=cfg.funcID;
				}

				if (functionId==-1)
				{
					functionId=944;
				}
			}

		});

		GridTaskData gridTaskData=_d.funcMap.get(functionId);
		if (gridTaskData==null || gridTaskData.taskList==null)
			return false;

		bool hasRedPoint = false;

		//积分宝箱奖励
		GGridTaskMainConfig gGridTaskMainConfig=GGridTaskMainConfig.getG(functionId);
		// First check: any score reward whose threshold is reached but whose index is not in
		// scoreRecord. With thresholds 100 and 200 and a score of 150, index 0 qualifies unless it
		// was already claimed.
		for (int i = 0; i < gGridTaskMainConfig.scoreRewards.Length; i++) 
		{
			DIntData keyData=gGridTaskMainConfig.scoreRewards[i];
			//可领取
			if (gridTaskData.score>=keyData.key&&!gridTaskData.scoreRecord.contains(i))
			{
				hasRedPoint=true;
				break;
			}
		}
		if (hasRedPoint)
			return true;

		//没领取过的宝箱
		for (int i = 0; i < gridTaskData.taskList.Count; i++) 
		{
			//没领取过的宝箱
			if (!gridTaskData.giftRecord.contains(i))
			{
				// Second check, over day keys 0 to Count - 1: a day whose box is unclaimed and
				// whose items are all rewarded or supplemented. An empty list also passes, since 0
				// >= 0.
				int count=0;
				//任务完成奖励一样,变成可领取宝箱检测
				SList<GridTaskItemData> gridTaskItemDatas=gridTaskData.taskList[i];
				if (gridTaskItemDatas != null)
				{
					for (int j = 0; j < gridTaskItemDatas.Count; j++) 
					{
						if (gridTaskItemDatas[j].isReward || gridTaskItemDatas[j].supplement)
						{
							count++;
						}
					}
					//变成可领取宝箱
					if (count >= gridTaskItemDatas.Count)
					{
						hasRedPoint = true;
						break;
					}
				}
			}
		}
		if (hasRedPoint)
			return true;

		//格子任务奖励
		int dayIndex=DayIndex(functionId);
		var taskItemDataList=gridTaskData.taskList[dayIndex];
		if (taskItemDataList!=null)
		{
			for (int i = 0; i < taskItemDataList.Count; i++)
			{
				if(taskItemDataList[i].isFinish&&!taskItemDataList[i].isReward)
				{
					hasRedPoint=true;
					break;
				}
			}
		}
		return hasRedPoint;
	}

	private void LogScorePhaseFinish(int functionId, int lastScore, int nowScore) 
	{
		// Logs every score reward threshold in (lastScore, nowScore], so several thresholds
		// crossed in one step are each logged.
		GGridTaskMainConfig gGridTaskMainConfig=GGridTaskMainConfig.getG(functionId);
		for (int i = 0; i < gGridTaskMainConfig.scoreRewards.Length; i++) 
		{
			int score = gGridTaskMainConfig.scoreRewards[i].key;
			if (score > lastScore && score <= nowScore) 
			{
				PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, score);
			}
		}
	}

	/// <summary>格子游戏----任务的状态(taskMainID --> funcID)</summary>
	IntIntMap taskStatus = new IntIntMap();
}
