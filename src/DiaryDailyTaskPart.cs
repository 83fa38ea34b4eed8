/*
 * Tracks the player's diary daily tasks on the client. Task data sent by the server is registered
 * with the quest system under type 66 and mirrored into save records keyed by id, each holding a
 * start time, a progress count and a completion time. The refresh and complete callbacks
 * registered in construct feed quest progress back into those records. A snapshot map of counts
 * lets finishTaskInGame tell whether any task has advanced since the snapshot, and a slot map
 * links position indices to task ids. When the zone's daily boundary passes in offline mode,
 * onZoneDaily passes the daily reset on to many other player parts.
 */
using System;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using TriPeaks.Hotfix;
using TriPeaks.UI;

public class DiaryDailyTaskPart : PlayerBasePart
{
	/// <summary>
	/// The same player as the base class's me, cast to HPlayer in setMe so other player parts can
	/// be reached.
	/// </summary>
	public HPlayer hme;

	private DiaryDailyTaskPartData _d;

	/// <summary>
	/// Only ever set back to 0, in onDiaryTaskReset.
	/// </summary>
	public int taskIndex;

	/// <summary>
	/// Id of the task most recently accepted through acceptDiaryDailyTask.
	/// </summary>
	public int newTaskId;

	public DiaryDailyTaskSaveData curTaskData;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (DiaryDailyTaskPartData)data;
	}

	public DiaryDailyTaskPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new DiaryDailyTaskPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
	}

	/// <summary>
	/// Order matters here: registDailyTask may create save records, and initTaskProcessDic then
	/// snapshots the counts of all records.
	/// </summary>
	public override void afterReadDataSecond()
	{
		base.afterReadDataSecond();
		registDailyTask();
		initTaskProcessDic();
	}

	public override void construct()
	{
		// Uses the same type number 66 that reMakeTask stamps on these tasks, so the quest system
		// routes their progress and completion back to taskRefresh and taskComplete.
		me.quest.registTaskRefreshFunc(66, taskRefresh);
		me.quest.registTaskCompleteFunc(66, taskComplete);
		me.func.registFuncTool(new ExchangeShopTool(66));
	}

	public override void beforeLogin()
	{
		base.beforeLogin();
		// Sends the local standard UTC offset in milliseconds and stores it. BaseUtcOffset leaves
		// out daylight saving; for UTC+8 it is 28,800,000. If reading the zone throws, 0 is sent,
		// and refreshZoneOffTime stores that as -1.
		int zoneOffset = 0;
		try
		{
			zoneOffset = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMilliseconds;
		}
		catch (Exception)
		{
			zoneOffset = 0;
		}
		me.send(RefreshZoneOffTimeRequest.create(zoneOffset));
		refreshZoneOffTime(zoneOffset);
	}

	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{
		GameC.redPoint.refreshOne(39);
	}

	public override void onFunctionClose(int id)
	{
	}

	public void receiveDiaryDailyTaskReward(int id)
	{
		// The request is sent only when the save record's num has reached the config's needNum. An
		// id with no save record counts as incomplete.
		if (isTaskComplete(id))
		{
			me.send(ReceiveDiaryDailyTaskRewardRequest.create(id));
		}
	}

	private bool isTaskComplete(int id)
	{
		if (!_d.runningDatas.contains(id))
		{
			return false;
		}
		DiaryDailyTaskSaveData diaryDailyTaskSaveData = _d.runningDatas.get(id);
		GDiaryDailyTaskConfig gDiaryDailyTaskConfig = GDiaryDailyTaskConfig.getG(id);
		TaskConfig taskConfig = TaskConfig.get(gDiaryDailyTaskConfig.taskID);
		return diaryDailyTaskSaveData.num >= taskConfig.needNum;
	}

	public void resetDiaryDailyTask(int id)
	{
		// A reset is sent only when a save record exists and its lifetime has passed. For example,
		// with startTime 1,000,000 and lastTime 3600 s, a reset is allowed once the time is past
		// 4,600,000 ms.
		if (_d.runningDatas.contains(id) && _d.runningDatas.get(id).startTime + TimeUtils.secondToMillisecond(GDiaryDailyTaskConfig.getG(id).lastTime) < me.getTimeMillis())
		{
			me.send(ResetDiaryDailyTaskRequest.create(id));
		}
	}

	public void completeDiaryDailyTask(int id)
	{
		// Completes the task through the same path the quest callback uses.
		DiaryDailyClientTaskData diaryDailyClientTaskData = _d.taskRunningDatas.get(id);
		if (diaryDailyClientTaskData != null)
		{
			taskComplete(diaryDailyClientTaskData.task);
		}
	}

	private void taskComplete(TaskData data)
	{
		// Copies the final count and completion time into the save record. The quest task is then
		// removed even when no record exists, while the record itself is kept so that the reward
		// can still be claimed.
		DiaryDailyClientTaskData diaryDailyClientTaskData = _d.taskRunningDatas.get(data.mainID);
		if (diaryDailyClientTaskData != null)
		{
			if (_d.runningDatas.contains(data.mainID))
			{
				DiaryDailyTaskSaveData diaryDailyTaskSaveData = _d.runningDatas.get(data.mainID);
				diaryDailyTaskSaveData.num = data.num;
				diaryDailyTaskSaveData.taskCompleteTime = me.getTimeMillis();
				GameC.redPoint.refreshOne(39);
				EventTracker.Instance().Add("task_key", diaryDailyTaskSaveData.id).LogEvent("dailytask_finish");
			}
			removeQuestTask(diaryDailyClientTaskData);
		}
	}

	private void removeQuestTask(DiaryDailyClientTaskData aData)
	{
		// The task is taken off the quest's running list before it is released, and then the
		// client entry is dropped. The save record in runningDatas is left untouched.
		int id = aData.id;
		me.quest.removeRunningTask(aData.task);
		me.quest.releaseTask(aData.task);
		_d.taskRunningDatas.remove(id);
	}

	public void acceptDiaryDailyTask(DiaryDailyClientTaskData clientTask)
	{
		// Tags the task with type 66 and its id so the quest callbacks find it. The save record
		// and the snapshot are both seeded with the task's current count, so finishTaskInGame
		// starts out false for this task.
		me.quest.reMakeTask(clientTask.task, 66, clientTask.id);
		me.quest.addRunningTask(clientTask.task);
		_d.taskRunningDatas.put(clientTask.id, clientTask);
		DiaryDailyTaskSaveData diaryDailyTaskSaveData = new DiaryDailyTaskSaveData();
		diaryDailyTaskSaveData.startTime = clientTask.startTime;
		diaryDailyTaskSaveData.id = clientTask.id;
		diaryDailyTaskSaveData.num = clientTask.task.num;
		_d.runningDatas.put(clientTask.id, diaryDailyTaskSaveData);
		newTaskId = clientTask.id;
		EventTracker.Instance().Add("task_key", newTaskId).LogEvent("dailytask_generate");
		me.dispatch(461);
		taskProcessDic.put(clientTask.id, clientTask.task.num);
		GameC.redPoint.refreshOne(39);
	}

	private void taskRefresh(TaskData data)
	{
		// Updates progress only for tasks still held in taskRunningDatas, and expects runningDatas
		// to hold a record for the same id.
		if (_d.taskRunningDatas.get(data.mainID) != null)
		{
			DiaryDailyTaskSaveData diaryDailyTaskSaveData = _d.runningDatas.get(data.mainID);
			diaryDailyTaskSaveData.num = data.num;
		}
	}

	public void resetDiaryDailyTaskData(IntObjectMap<DiaryDailyClientTaskData> runningDatas, float sectionCharge)
	{
		_d.sectionCharge = sectionCharge;
		// Unregisters every current quest task before the server's map replaces them. Save records
		// and the refresh count are cleared, and the new tasks are then registered.
		// onDiaryTaskReset empties the snapshot that registDailyTask just filled, and
		// initTaskProcessDic rebuilds it from the fresh records.
		DiaryDailyClientTaskData[] values = _d.taskRunningDatas.getValues();
		for (int i = values.Length - 1; i >= 0; i--)
		{
			DiaryDailyClientTaskData diaryDailyClientTaskData = values[i];
			if (diaryDailyClientTaskData != null)
			{
				me.quest.removeRunningTask(diaryDailyClientTaskData.task);
				me.quest.releaseTask(diaryDailyClientTaskData.task);
			}
		}
		_d.runningDatas.clear();
		_d.refreshTimes = 0;
		_d.taskRunningDatas = runningDatas;
		registDailyTask();
		onDiaryTaskReset();
		initTaskProcessDic();
		me.dispatch(464);
		GameC.redPoint.refreshOne(39);
	}

	private void registDailyTask()
	{
		// Registers every client task with the quest system. A save record is created, and the
		// generate event is logged, only for ids that have no record yet, so records loaded from
		// saved data keep their counts.
		DiaryDailyClientTaskData[] values = _d.taskRunningDatas.getValues();
		for (int i = values.Length - 1; i >= 0; i--)
		{
			DiaryDailyClientTaskData diaryDailyClientTaskData = values[i];
			if (diaryDailyClientTaskData == null)
			{
				continue;
			}
			me.quest.reMakeTask(diaryDailyClientTaskData.task, 66, diaryDailyClientTaskData.id);
			me.quest.addRunningTask(diaryDailyClientTaskData.task);
			if (!_d.runningDatas.contains(diaryDailyClientTaskData.id))
			{
				_d.runningDatas.put(diaryDailyClientTaskData.id, new DiaryDailyTaskSaveData
				{
					startTime = diaryDailyClientTaskData.startTime,
					id = diaryDailyClientTaskData.id,
					num = diaryDailyClientTaskData.task.num
				});
				EventTracker.Instance().Add("task_key", diaryDailyClientTaskData.id).LogEvent("dailytask_generate");
				taskProcessDic.put(diaryDailyClientTaskData.id, diaryDailyClientTaskData.task.num);
			}
		}
	}

	public void removeDiaryDailyTask(int id)
	{
		// Returns at once if there was no save record. Otherwise it also removes any quest task
		// and snapshot entry for the id before dispatching 512.
		if (_d.runningDatas.remove(id) == null)
		{
			return;
		}
		DiaryDailyClientTaskData diaryDailyClientTaskData = _d.taskRunningDatas.get(id);
		if (diaryDailyClientTaskData != null)
		{
			removeQuestTask(diaryDailyClientTaskData);
		}
		if (taskProcessDic.contains(id))
		{
			taskProcessDic.remove(id);
		}
		me.dispatch(512);
	}

	public void receiveCompleteDiaryDailyTask(int id)
	{
		_d.completeIDs.add(id);
		// The logged count is the size of completeIDs after this id has been added.
		EventTracker.Instance().Add("task_key", id).Add("task_num", _d.completeIDs.Count).LogEvent("dailytask_reward");
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);
		// The daily boundary is checked every second, but only while the game runs offline.
		if (CommonSetting.useOfflineGame && me.system.isOfflineRunning())
		{
			checkZoneDaily();
		}
	}

	public void refreshZoneOffTime(int zoneOffTime)
	{
		// Stores the offset when it has changed or when it is 0. A value of 0, or one beyond ±12
		// hours, is stored as -1. For example, 13 h (46,800,000) is more than 43,200,000, so -1 is
		// stored. A stored offset is therefore never 0 once this has run.
		if (_d.zoneOffTime != zoneOffTime || zoneOffTime == 0)
		{
			_d.zoneOffTime = zoneOffTime;
			long maxOffset = TimeUtils.hourToMillisecond(12);
			if (_d.zoneOffTime == 0 || _d.zoneOffTime > maxOffset || _d.zoneOffTime < -maxOffset)
			{
				_d.zoneOffTime = -1;
			}
		}
	}

	private void checkZoneDaily()
	{
		// An offset of 0 means it has not been set yet. A nextTaskRefreshTime of 0 means no
		// boundary has been computed, so the first check after the offset is set calls onZoneDaily
		// immediately. An offset of -1 is used as 0.
		if (_d.zoneOffTime != 0)
		{
			long timeMillis = me.getTimeMillis();
			if (_d.nextTaskRefreshTime == 0L || timeMillis > _d.nextTaskRefreshTime)
			{
				int zoneOffset = _d.zoneOffTime;
				if (zoneOffset == -1)
				{
					zoneOffset = 0;
				}
				_d.nextTaskRefreshTime = TimeUtils.getNextDailyTime(timeMillis, zoneOffset);
				onZoneDaily(_d.nextTaskRefreshTime);
			}
		}
	}

	public void onZoneDaily()
	{
		hme.advertise.updateAdLayerType(66);
	}

	/// <summary>
	/// Returns null when the id has no save record.
	/// </summary>
	public DiaryDailyTaskSaveData getClientTaskDataById(int taskId)
	{
		if (_d.runningDatas.contains(taskId))
		{
			return _d.runningDatas.get(taskId);
		}
		return null;
	}

	/// <summary>
	/// Progress counts per task id, taken at a snapshot and compared with the live counts in the
	/// save records.
	/// </summary>
	private IntIntMap taskProcessDic = new IntIntMap();

	private void initTaskProcessDic()
	{
		if (_d.runningDatas != null)
		{
			_d.runningDatas.forEach(delegate(int taskId, DiaryDailyTaskSaveData taskNum)
			{
				// Reads the record by id rather than using the delegate's second argument, which
				// holds the same record.
				taskProcessDic.put(taskId, _d.runningDatas.get(taskId).num);
			});
		}
	}

	public bool finishTaskInGame()
	{
		bool result = false;
		// Returns true if any snapshot count is lower than the live count. For example, a snapshot
		// of 2 against a live count of 3 gives true. Ids with no save record are ignored.
		taskProcessDic.forEach(delegate(int taskId, int taskNum)
		{
			if (_d.runningDatas.contains(taskId))
			{
				DiaryDailyTaskSaveData diaryDailyTaskSaveData = _d.runningDatas.get(taskId);
				if (taskNum < diaryDailyTaskSaveData.num)
				{
					result = true;
				}
			}
		});
		return result;
	}

	private void clearProcess()
	{
		taskProcessDic.clear();
	}

	public int getTaskProcess(int taskId)
	{
		if (taskProcessDic.contains(taskId))
		{
			return taskProcessDic.get(taskId);
		}
		// An unknown id gives 0, the same as zero progress.
		return 0;
	}

	public void saveTaskProcess(int taskId, int taskNum)
	{
		taskProcessDic.put(taskId, taskNum);
	}

	/// <summary>
	/// Maps a slot index to the task id shown in that slot.
	/// </summary>
	private IntIntMap taskPosTaskDic = new IntIntMap();

	public void checkPosTaskId()
	{
		// Rebuilt from scratch: each save record whose id has a position in the server's order map
		// is put at that position, and ids without a position are skipped. When two ids share a
		// position, the later one in the list wins.
		IntIntMap idOrderMap = hme.diaryDailyTask.getHPartData().idOrderMap;
		taskPosTaskDic.clear();
		SList<DiaryDailyTaskSaveData> valueList = _d.runningDatas.getValueList();
		for (int i = 0; i < valueList.Count; i++)
		{
			int id = valueList.get(i).id;
			if (!idOrderMap.contains(id))
			{
				continue;
			}
			int pos = idOrderMap[id];
			taskPosTaskDic.put(pos, id);
		}
	}

	public int getPosTaskId(int posIndex)
	{
		if (taskPosTaskDic.contains(posIndex))
		{
			return taskPosTaskDic.get(posIndex);
		}
		// 0 means no task is at that slot.
		return 0;
	}

	public void savePosTaskId(int posIndex, int taskId)
	{
		taskPosTaskDic.put(posIndex, taskId);
	}

	public void removePosTaskId(int posIndex)
	{
		if (taskPosTaskDic.contains(posIndex))
		{
			taskPosTaskDic.remove(posIndex);
		}
	}

	public void onRefreshDiaryDailyTaskIDOrder(IntIntMap idOrderMap)
	{
		_d.idOrderMap = idOrderMap;
	}

	private void onDiaryTaskReset()
	{
		taskIndex = 0;
		clearProcess();
		taskPosTaskDic.clear();
	}

	public void onZoneDaily(long nextZoneDailyTime)
	{
		// The next boundary is stored first. Then this part's ad layer is refreshed, the reset is
		// passed to the other parts, the saved pop-up flags and shop open counters are cleared,
		// and 479 is dispatched. The difficulty check and the login info refresh are skipped while
		// the bubble mini game state is current.
		_d.nextTaskRefreshTime = nextZoneDailyTime;
		onZoneDaily();
		hme.dailyChallenge.onZoneDaily();
		hme.luckSpin.onZoneDaily();
		hme.hfriend.onZoneDaily();
		hme.hrole.onZoneDaily();
		hme.advertise.onZoneDaily();
		hme.subscribe.onZoneDaily();
		hme.dailyReward.onZoneDaily();
		hme.millionaire.OnZoneDaily();
		hme.hsystem.onZoneDaily();
		hme.building.onZoneDaily();
		hme.blackJack.OnZoneDaily();
		hme.goldenFlower.OnZoneDaily();
		HGameC.playerSave.setBool(ConstData.SEVEN_DAY_GIFT_WIN_POP, value: false);
		HGameC.playerSave.setBool(ConstData.BOARDGAME_WIN_POP, value: false);
		HGameC.playerSave.setStringNum(ConstData.BATTLE_PASS_PRO_SHOP_OPEN_NUM, 0);
		HGameC.playerSave.setStringLong(ConstData.BATTLE_PASS_PRO_SHOP_OPEN_TIME, 0L);
		HGameC.playerSave.setStringNum(ConstData.BATTLE_PASS_PRO_RECOMMEND_OPEN_NUM, 0);
		HGameC.playerSave.setStringLong(ConstData.BATTLE_PASS_PRO_RECOMMEND_OPEN_TIME, 0L);
		hme.dispatch(479);
		HGameC.playerUtil.ResetDailyState();
		if (Singleton<GameStateMachine>.Instance.CurrentState != GameState.PierceTheBubbleMiniGame)
		{
			Singleton<DifficultyDynamic>.Instance.daily48Check();
			PlayerUtil.RefLoginInfo();
		}
	}

	public void refreshRefreshTimes(int refreshTimes)
	{
		_d.refreshTimes = refreshTimes;
	}

	public int getChargeRewardID(GDiaryDailyTaskConfig config)
	{
		// Scans every row [min, max, rewardId]. A row matches when sectionCharge >= min and,
		// unless max is -1, sectionCharge < max, and the last matching row wins. With no match,
		// the first row's reward is used. For example, with rows [0,10,101] and [10,-1,102], a
		// charge of 12.5 gives 102 and a charge of -1 gives 101.
		float sectionCharge = _d.sectionCharge;
		int result = -1;
		for (int i = 0; i < config.chargeRewardID.Length; i++)
		{
			int[] row = config.chargeRewardID[i];
			int min = row[0];
			int max = row[1];
			int rewardId = row[2];
			if (sectionCharge >= (float)min && (max == -1 || sectionCharge < (float)max))
			{
				result = rewardId;
			}
		}
		if (result == -1)
		{
			result = config.chargeRewardID[0][2];
		}
		return result;
	}
}
