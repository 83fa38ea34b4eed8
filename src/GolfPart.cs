/*
 * Runs golf task chains for two functions: the activity-driven GolfTriPeaksA and the event-driven
 * GolfEvent. Each function has a GolfOneData in functionDataMap holding its active step, per-step
 * tasks and rewarded steps. It also has a GolfStatusData in statusData holding loop count, claimed
 * loop rewards and status. CheckCanAccept creates both records and accepts the task for the active
 * step. OnGetReward then either moves to the next configured step or, after the last step, goes
 * through nextLoop, which discards the chain data but keeps the status record. finishGolf marks
 * the status Over and clears the loop data and chain.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 高尔夫(TriPeaksA)
/// </summary>
public class GolfPart:PlayerBasePart
{
	public HPlayer hme;

	private GolfPartData _d;
	/// <summary>
	/// 期数 -> 子任务开启状态
	/// </summary>
	public IntObjectMap<DIntData> FuncStep=new IntObjectMap<DIntData>();

	public readonly int EnteredSaveFlag = 1;
	public readonly int FailMemoryUiArg = 1;
	
	//override

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(GolfPartData)data;
	}
	
	public GolfPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GolfPartData();
	}

	/** 构造(创建用) */
	public override void init()
	{
		
	}

	/** 析构 */
	public override void dispose()
	{

	}

	public override void afterReadData()
	{
		
	}

	public override void onReloadConfig()
	{
	}

	public override void construct()
	{
		
	}

	protected override void beforeMakeData()
	{
	}

	public override void beforeLogin()
	{
		base.beforeLogin();
		
		// Runs before login so that both chains exist and any saved tasks whose config is missing
		// get rebuilt.
		TryInit();
	}

	private void TryInit()
	{
		openEventFunction(GGlobal.FunctionID_GolfTriPeaksA);
		openEventFunction(GGlobal.FunctionID_GolfEvent);
		addRunningTask();
	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{
		
	}

	public void OnLevelResult()
	{
		openEventFunction(GGlobal.FunctionID_GolfTriPeaksA);
		openEventFunction(GGlobal.FunctionID_GolfEvent);
	}

	public override void onActivityOpen(int id, bool atTime)
	{
		if (id != GActivityType.Golf)
		{
			return;
		}
		
		openEventFunction(GGlobal.FunctionID_GolfTriPeaksA);
	}
	
	public override void onActivityClose(int id, bool atTime)
	{
		if (id != GActivityType.Golf)
		{
			return;
		}
		
		// Activity close finishes only the TriPeaksA chain; the event chain is not touched here.
		finishGolf(GGlobal.FunctionID_GolfTriPeaksA);
	}
	
	/** 使开启某个事件高尔夫 */
	public void openEventFunction(int id)
	{
		// If a task already exists for the active step, this only logs a duplicate warning.
		CheckCanAccept(id);
	}

	public void CloseEventFunction(int funcId)
	{
		finishGolf(funcId); //关闭事件的时候
	}

	/// <summary>
	/// 高尔夫任务完成
	/// </summary>
	public void finishGolf(int funcId)
	{
		// The status record stays in statusData, so MemoryStatus can still report Over after the
		// chain data is removed.
		SetFinishStatus(funcId);
		clearStatusData(funcId);
		clearData(funcId);
	}

	private void clearData(int funcId)
	{
		_d.functionDataMap.remove(funcId);
	}
	
	private void clearStatusData(int funcId)
	{
		GolfStatusData statusData = _d.statusData.get(funcId);
		if (statusData == null)
		{
			return;
		}
		statusData.loopNum = 0;
		statusData.loopRewarded.clear();
	}

	private void SetFinishStatus(int funcId)
	{
		GolfStatusData statusData = _d.statusData.get(funcId);
		if (statusData == null)
		{
			return;
		}
		statusData.status = HGolfStatus.Over;
	}

	public void nextLoop(int funcId)
	{
		if (!loopCheck(funcId)) return;//循环到达上限
		
		clearData(funcId);
		CheckCanAccept(funcId);
	}

	public void addRunningTask()
	{
		// Open functions get their active task rebuilt from config when its config is missing,
		// keeping the stored progress. Functions whose event is closed have their entries removed.
		_d.functionDataMap.forEachS((k, v) =>
		{
			if (isEventOpen(k))
			{
				var task = v.taskDatas.get(v.activeTask);
				var step=getGActivityGolfConfig(k,v.activeTask);

				if (task != null && task.config == null && step != null)
				{
					task = me.quest.createTaskByID(step.taskid, k, step.id, task.num);
					v.taskDatas.put(v.activeTask, task);
				}
			}
			else
			{
				_d.functionDataMap.remove(k);
			}
		});
	}
	private void CheckCanAccept(int funcId)
	{
		if (!isEventOpen(funcId))
		{
			return ; //没开卡子不领任务
		}

		// The status record is created once and kept across loops; later calls reuse it.
		if (!_d.statusData.contains(funcId))
		{
			GolfStatusData statusData = new GolfStatusData();
			_d.statusData.put(funcId, statusData);
		}
		
		GolfOneData data;
		if (_d.functionDataMap.contains(funcId))
		{
			data = _d.functionDataMap.get(funcId);
		}
		else
		{
			data = new GolfOneData();
			// A new chain starts at step 1 with empty reward and task sets.
			data.activeTask = 1;
			data.funcId = funcId;
			data.rewards = new IntSet();
			data.taskDatas = new IntObjectMap<TaskData>();
			_d.functionDataMap.put(funcId, data);
		}

		if (data.taskDatas == null)
		{
			data.taskDatas = new IntObjectMap<TaskData>();
		}
		
		AcceptTask(funcId, data);
	}

	public void OnServerNewTask(int funcId, GolfOneData data)
	{
		// Server data is taken only when no local entry exists; otherwise the incoming data is
		// ignored.
		if (!_d.functionDataMap.contains(funcId))
		{
			if (data.taskDatas == null)
			{
				data.taskDatas = new IntObjectMap<TaskData>();
			}
			_d.functionDataMap.put(funcId, data);
			AcceptTask(funcId, data);
		}
	}

	private void AcceptTask(int funcId, GolfOneData data)
	{
		// Accepting never overwrites a task already stored for the active step.
		if (data.taskDatas.contains(data.activeTask))
		{
			me.warnLog("golf任务重复接取，",data.activeTask);
			return;
		}

		var step = getGActivityGolfConfig(funcId, data.activeTask);
		if (step == null)
		{
			me.warnLog("golf任务接取时配置不存在 ，",data.activeTask);
			return;
		}
		
		Debug.LogWarning("接取golf任务 , id= " + data.activeTask);
		// A newly accepted task starts with progress 0.
		var task = me.quest.createTaskByID(step.taskid, funcId, step.id, 0);
		data.taskDatas.put(data.activeTask, task);
		GolfStatusData statusData = _d.statusData.get(funcId);

	}

	/** 更新 */
	public void UpdateTaskData(int level, bool pass, SList<GameLevelOperationData> operationList)
	{
		if (!pass) return;
		
		int realLevel = hme.hrole.getRealMapLevelLevel(level);
		// Only passed levels whose map use type is ByZXF advance golf tasks.
		if (GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevel).useType != MapUseType.ByZXF) return;
		
		_d.functionDataMap.forEach((v) =>
		{
			if (isEventOpen(v.funcId))
			{
				TaskData task = v.taskDatas.get(v.activeTask);

				if (task == null)
				{
					hme.errorLog("高尔夫任务不存在", v.funcId);
					// Leaves only this entry's lambda, so the other functions are still updated.
					return;
				}

				//数据加载有问题，自动修正
				var step = getGActivityGolfConfig(v.funcId, v.activeTask);
				if (task.config == null && step != null)
				{
					task = me.quest.createTaskByID(step.taskid, v.funcId, step.id, task.num);
					v.taskDatas.put(v.activeTask, task);
				}

				// The progress before the refresh is kept so the UI is told only when a task
				// completes or its count grows. For example, going from 3 to 5 without completing
				// dispatches Update.
				var before = task.num;
				if (!task.isComplete())
				{
					hme.hquest.refreshGameTaskData(task, operationList);
				}
				
				if (task.isComplete())
				{
					hme.dispatch(GamePlayEventType.GolfTask_Notice_Complete,v.funcId);
				}
				else if (task.num > before)
				{
					hme.dispatch(GamePlayEventType.GolfTask_Notice_Update,v.funcId);
				}
			}
		});
	}

	public void OnGetReward(int funcId)
	{
		if (!isEventOpen(funcId))
		{
			return;
		}

		var data = _d.functionDataMap.get(funcId);
		var task = data.taskDatas.get(data.activeTask);
		if (task == null)
		{
			me.warnLog("领取失败,任务不存在");
			return;
		}

		if (!task.isComplete())
		{
			me.warnLog("领取失败,任务未完成");
			return;
		}

		var step = getGActivityGolfConfig(funcId, data.activeTask);
		if (step == null)
		{
			me.warnLog("golf任务接取时配置不存在 ，",data.activeTask);
			return;
		}
		
		// Each step's reward can be claimed only once, tracked by step ID in rewards.
		if (data.rewards.contains(data.activeTask))
		{
			me.warnLog("golf领奖,奖励领取过");
			return;
		}

		// A failed bag add returns before the step is marked as rewarded, so the claim can be
		// tried again.
		if (step.rewardId > 0 && !me.bag.addReward(step.rewardId, BagType.TriPeaksAchieveReward))
		{
			me.warnLog("领取成就奖励时,背包空间不足");
			return;
		}
		
		var work=new GolfRewardCWData();
		work.funcId = funcId;
		work.id = data.activeTask;

		// The claim is queued as offline work holding the function and step IDs.
		GameC.offline.addOfflineWork(work);
		
		data.rewards.add(data.activeTask);
		
		hme.dispatch(GamePlayEventType.RefreshTriActiveRewardList, null);
		
		var info = _d.statusData.get(funcId);
		// A missing config for the next step means this was the last step, so the chain loops.
		// Otherwise it moves forward one step and accepts that step's task.
		if (getGActivityGolfConfig(funcId, data.activeTask + 1) == null)
		{
			nextLoop(funcId);
		}
		else
		{
			data.activeTask += 1;
			AcceptTask(funcId, data);
		}
	}

	/// <summary>
	/// 是否可以领取奖励
	/// </summary>
	public bool CanGetReward(int funcId)
	{
		if (!isEventOpen(funcId))
		{
			return false;
		}
		var data = _d.functionDataMap.get(funcId);
		if (data == null)
		{
			return false;
		}
		
		TaskData task = data.taskDatas.get(data.activeTask);
		if (task == null||task.config==null)
		{
			me.warnLog($"警告,高尔夫任务不存在 funcId:{funcId}");
			return false;
		}

		if (!task.isComplete())
		{
			return false;
		}
		if (data.rewards.contains(data.activeTask))
		{
			return false;
		}

		// Always true at this point, because the incomplete case has already returned false.
		return task.isComplete();
	}

	public void TrtGetReward(int funcId)
	{
		// Running CanGetReward first also makes sure the entry and its task exist before
		// OnGetReward reads them.
		if (CanGetReward(funcId))
			OnGetReward(funcId);
	}

	public GActivityGolfConfig getGActivityGolfConfig(int funcId, int step)
	{
		int argIndex;
		// TriPeaksA uses the global activity index. Any other function takes its index from the
		// function arg of its event fun data.
		if (funcId == GGlobal.FunctionID_GolfTriPeaksA)
		{
			argIndex = GGlobal.activityGolfIndex;
		}
		else
		{
			argIndex = GFunEventItemConfig.getFunctionArg(hme.funEventGroup.getFunData(funcId, -1,true).id, funcId);
		}
		return GActivityGolfConfig.getG(argIndex, step);
	}

	public TaskData GetGolfTaskData(int funcId)
	{
		var data = _d.functionDataMap.get(funcId);
		if (data == null)
		{
			return null;
		}

		return data.taskDatas.get(data.activeTask);
	}

	public int GetNowTaskNum(int funcId)
	{
		var data = _d.functionDataMap.get(funcId);
		if (data == null)
		{
			me.warnLog($"警告,高尔夫数据错误 funcId:{funcId}");
			return 0;
		}

		TaskData task = data.taskDatas.get(data.activeTask);
		if (task == null)
		{
			me.warnLog("警告,任务不存在");
			return 0;
		}

		return task.num;
	}

	public bool isEventOpen(int funcId)
	{
		bool result;
		// Any function ID other than TriPeaksA is judged by whether GolfEvent is open.
		if (funcId == GGlobal.FunctionID_GolfTriPeaksA)
		{
			result = hme.hactivity.checkCanJoinActivityForG(GActivityType.Golf, false);
		}
		else
		{
			result = hme.funEventGroup.isEventOpen(GGlobal.FunctionID_GolfEvent, -1,true);
		}
		return result;
	}

	public bool isReachMaxLoop(int funcId)
	{
		// With no status record, loopNum is 0, so the result is false unless the loop config is
		// empty.
		return loopNum(funcId) >= loopConfig(funcId).Length;
	}
	
	private void ClearData(int funcId)
	{
		_d.functionDataMap.remove(funcId);
	}
	
	/// <summary>
	/// 上个任务
	/// </summary>
	/// <param name="funcId"></param>
	/// <returns></returns>
	public bool IsLastTask(int funcId)
	{
		var data = _d.functionDataMap.get(funcId);
		if (data == null)
		{
			return true;
		}
		// True when there is no entry, or when no config exists for the step after the active one.
		return getGActivityGolfConfig(funcId, data.activeTask + 1) == null;
	}

	public bool IsFinished(int funcId)
	{
		return false;
	}

	public GolfOneData GetGolfData(int funcId)
	{
		//下资源不下数据，fix运行时崩溃
		if (_d.functionDataMap.get(funcId) == null)
		{
			// TryInit may still leave no entry if the function is not open, so this can return
			// null.
			TryInit();
		}
		return _d.functionDataMap.get(funcId);
	}

	public void OnGmTask(int funcId, int num)
	{
		var data = _d.functionDataMap.get(funcId);
		if (data == null)
		{
			hme.errorLog("高尔夫未开启",funcId);
			return;
		}
		// Assumes a task exists for the active step. The complete notice goes out with a null
		// argument and no check of completion.
		data.taskDatas.get(data.activeTask).num += num;
		hme.dispatch(GamePlayEventType.GolfTask_Notice_Complete, null);
	}

	/**
	 * 请求领取循环奖励
	 */
	public void getLoopReward(int rewardIndex, int funcId)
	{
		var info = _d.statusData.get(funcId);
		if (info == null)
		{
			hme.warnLog("高尔夫活动领取循环奖励,数据不存在",funcId,rewardIndex);
			return;
		}
		
		if (rewardIndex < 0 || rewardIndex >= loopConfig(funcId).Length)
		{
			hme.warnLog("高尔夫活动领取循环奖励,参数错误",funcId,rewardIndex,info.loopNum);
			return;
		}
		
		if (!isEventOpen(funcId))
		{
			hme.warnLog("高尔夫活动领取循环奖励,未开启",funcId,rewardIndex);
			return;
		}
		
		if (info.loopRewarded.contains(rewardIndex))
		{
			hme.warnLog("高尔夫活动领取循环奖励,数据不存在",funcId,rewardIndex);
			return;
		}

		// A claim needs at least rewardIndex + 1 finished loops; for example, a loopNum of 2
		// allows indices 0 and 1.
		if (rewardIndex + 1 > info.loopNum)
		{
			hme.warnLog("高尔夫活动领取循环奖励,循环次数不够" ,funcId, rewardIndex,info.loopNum);
			return;
		}

		// Loop slots with a non-positive value give no reward and cannot be claimed.
		if (loopConfig(funcId)[rewardIndex] <= 0)
		{
			hme.warnLog("高尔夫活动领取循环奖励,没有奖励" ,funcId, rewardIndex,info.loopNum);
			return;
		}
		
		GetGolfLoopRewardRequest.create(rewardIndex, funcId).send();
	}

	/** 收到 */
	public void OnGetLoopReward(int rewardIndex, int funcId)
	{
		var info = _d.statusData.get(funcId);
		// Expects the status record to exist.
		info.loopRewarded.add(rewardIndex);
		hme.dispatch(GamePlayEventType.GolfTask_RefreshLoop,rewardIndex);

		var len = loopConfig(funcId).Length;
		// Claiming the last slot of the loop config moves the status to GameOver.
		if (rewardIndex == len - 1)
		{
			info.status = HGolfStatus.GameOver; //结算状态
		}
	}

	public bool loopCheck(int funcId)
	{
		var info = _d.statusData.get(funcId);
		int len = loopConfig(funcId).Length;
		bool result = false;

		// For example, with a loop config of length 3 and loopNum 2, loopNum becomes 3 and the
		// result is true. With loopNum 3 nothing is added and the result is false.
		if (info.loopNum < len)
		{
			info.loopNum += 1;
			result = true;
		}
		// This check runs whether or not the count was just raised. For GolfEvent, reaching the
		// full length calls functionOver.
		if (info.loopNum == len && funcId == GGlobal.FunctionID_GolfEvent)
		{
			hme.funEventGroup.functionOver(funcId, -1);
		}

		return result;
	}

	public bool MemoryStatus(int funcId, int status)
	{
		if (!_d.statusData.contains(funcId))
		{
			return false;
		}
		return _d.statusData.get(funcId).status == status;
	}

	/// <summary>
	///循环标记
	/// </summary>
	public int[] loopConfig(int funcId)
	{
		if (funcId == GGlobal.FunctionID_GolfTriPeaksA)
		{
			return GGlobal.activityGolfLoop;
		}
		else
		{
			return GGlobal.eventGolfLoop;
		}
	}

	private int rewardLen(int funcId)
	{
		var result = 0;
		// Counts only positive slots; for example, a config of [0,5,0,8] gives 2.
		foreach (int v in loopConfig(funcId))
		{
			if (v > 0)
			{
				result += 1;
			}
		}

		return result;
	}

	/**
	 * 循环标记2
	 */
	private int loopNum(int funcId)
	{
		var info = _d.statusData.get(funcId);
		if (info == null)
		{
			return 0;
		}
		return info.loopNum;
	}
}
