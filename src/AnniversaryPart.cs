/*
 * Runs the anniversary score-achievement activity on top of the quest system, with two key spaces.
 * Per-task state is keyed by task config id in taskRunningDatas and runningDatas (the latter
 * grouped by function id). Per-function state in funDataMap holds the score, the received-task set
 * and the claimed-reward set. Accepted tasks are rebuilt into running quests, and quest refresh
 * and complete callbacks update saved progress. Claim methods first check locally and then send a
 * request, and the matching server callbacks apply score, reward and red point changes. The same
 * score also serves as the exchange token spent by debrisExchangeCost.
 */
using GameFramework;
using ShineEngine;
using UnityEngine;
using GamePlus.Analysis;
using GamePlus.utils;

/// <summary>
/// 周年庆成就部件
/// </summary>
public class AnniversaryPart:PlayerBasePart
{
	/** hplayer */
	public HPlayer hme;
	
	/** 数据部件 */
	private AnniversaryPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(AnniversaryPartData)data;
	}
	
	/** 获取部件数据 */
	public AnniversaryPartData getHPartData()
	{
		return _d;
	}
	
	/** 创建部件数据 */
	protected override BaseData createPartData()
	{
		return new AnniversaryPartData();
	}
	
	public override void init()
	{
	}
	
	public override void dispose()
	{
	}
	
	public override void afterReadData()
	{
		AchievementData[] values=_d.taskRunningDatas.getValues();
		// Restores each saved running task into the quest system after data is read. Null slots in
		// the value array are skipped.
		for(int i=values.Length-1;i>=0;--i)
		{
			AchievementData data=values[i];
			if(data == null)
				continue;

			GActivityAnniversaryTaskConfig cfg = GActivityAnniversaryTaskConfig.getG(data.id);
			me.quest.reMakeTask(data.task,cfg.funcID,data.id);
			me.quest.addRunningTask(data.task);
		}
	}
	
	public override void construct()
	{
		// Refresh and complete handlers are registered for every anniversary main config id, so
		// quest events for those ids are routed to this part.
		GActivityAnniversaryMainConfig.getGDic().forEachValue((data) =>
		{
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

	//==============task==============

	/** 任务刷新 */
	private void taskRefresh(TaskData data)
	{
		AchievementData cData=_d.taskRunningDatas.get(data.mainID);
		
		if(cData==null)
		{
			Ctrl.throwError("不该找不到周年任务数据",data.id,data.mainID);
			return;
		}
		
		var dic=_d.runningDatas.get(data.funcID);
			
		// Copies quest progress into the saved entry. On reaching the task config's needNum, it
		// refreshes red point 81 and sends the finish analytics events.
		if(dic.contains(data.mainID))
		{
			dic[data.mainID].num=data.num;
			
			GTaskConfig tempTask = GTaskConfig.getG(cData.task.id);
			if (data.num >= tempTask.needNum)
			{
				HGameC.redPoint.refreshOne(81);
				EventTracker.Instance().Add("task_id", data.mainID).
					LogEvent("anniversary_task_finish");
				EventTracker.Instance().Add("task_id", data.mainID).
					LogEventThinkData("anniversary_task_finish");
				FbEventLog.Instance.Log_fb_event(26,"","");
			}
		}
		
		hme.dispatch(654,data.mainID);
	}
	
	/** 任务完成 */
	private void taskComplete(TaskData data)
	{
		AchievementData cData=_d.taskRunningDatas.get(data.mainID);
		
		if(cData==null)
		{
			Ctrl.throwError("不该找不到周年任务数据",data.id,data.mainID);
			return;
		}
		
		GActivityAnniversaryTaskConfig cfg=GActivityAnniversaryTaskConfig.getG(cData.task.mainID);
		
		// The saved entry is found through the function id from the task config, and completion
		// stops silently when either map level is missing.
		var dic=_d.runningDatas;
		if(!dic.contains(cfg.funcID))
		{
			return;
		}
		var data1 = dic.get(cfg.funcID);
		AchievementSaveData aData=null;
		if((aData=data1.get(data.mainID))==null)
		{
			return;
		}
		
		aData.num=data.num;
		
		// The quest task is released only after its final count has been saved.
		removeQuestTask(cData);
		
		hme.dispatch(655,data.mainID);
		
		HGameC.redPoint.refreshOne(81);
	}

	/** 周年庆任务接受 */
	public void onSendAnniversaryAccept(SList<AchievementData> dataList)
	{
		for(int i=0;i<dataList.length();i++)
		{
			AchievementData data=dataList.get(i);
			
			GActivityAnniversaryTaskConfig cfg=GActivityAnniversaryTaskConfig.getG(data.id);
			
			me.quest.reMakeTask(data.task,cfg.funcID,data.id);
			me.quest.addRunningTask(data.task);
			
			IntObjectMap<AchievementSaveData> dic;

			// Each accepted task ensures its function has per-function score data and a
			// saved-progress map, then records starting progress from the task's current count.
			if (!_d.funDataMap.contains(data.task.funcID))
			{
				AnniversaryFunOneData funcData = new AnniversaryFunOneData();
				funcData = new AnniversaryFunOneData();
				funcData.initDefault();
				_d.funDataMap.put(data.task.funcID, funcData);
			}
			_d.taskRunningDatas.put(data.id,data);

			if(!_d.runningDatas.contains(data.task.funcID))
			{
				dic=new IntObjectMap<AchievementSaveData>();
				_d.runningDatas.put(data.task.funcID,dic);
			}
			
			dic=_d.runningDatas.get(data.task.funcID);
			
			AchievementSaveData sData=new AchievementSaveData();
			sData.id=data.id;
			sData.num=data.task.num;
			
			dic.put(data.id,sData);
		}
		
		hme.dispatch(657,null);
	}
	
	/** 周年庆任务清除 */
	public void onSendAnniversaryClearTasks(int functionID)
	{
		SList<AchievementData> values = _d.taskRunningDatas.getValueList();
		
		for(int i=0;i<values.length();i++)
		{
			AchievementData data=values.get(i);
			// Running quest tasks of that function are released first. Then its saved-progress map
			// is dropped, while its score data in funDataMap is kept.
			if(GActivityAnniversaryTaskConfig.getG(data.id).funcID==functionID)
			{
				removeQuestTask(data);
			}
		}
		
		_d.runningDatas.remove(functionID);
	}
	
	/** 移除任务后 */
	private void removeQuestTask(AchievementData aData)
	{
		int id=aData.id;
			
		// The task is taken out of the running list before it is released, and only then is its
		// entry removed from taskRunningDatas.
		me.quest.removeRunningTask(aData.task);
		me.quest.releaseTask(aData.task);
		
		_d.taskRunningDatas.remove(id);
	}

	/** 得到一个任务积分后 */
	public void onReReceiveAnniversaryTaskScore(int id)
	{
		GActivityAnniversaryTaskConfig config = GActivityAnniversaryTaskConfig.getG(id);
		
		if(config==null)
			return;
		
		if(!_d.funDataMap.contains(config.funcID))
			return;

		var data = _d.funDataMap.get(config.funcID);

		// The score is read before and after adding the task's score so that each threshold
		// crossed can be logged. The same amount is also credited as exchange token type 274.
		int lastNum = getAllReceiveScore(config.funcID);
		
		data.taskReceiveSet.add(id);
		data.score = data.score + config.score;
		
		hme.debrisExchangeShop.onAddToken(-1, (int)config.score, 274);

		int newNum = getAllReceiveScore(config.funcID);
		LogScorePhaseFinish(config.funcID, lastNum, newNum);

		hme.dispatch(652, id);
		HGameC.redPoint.refreshOne(81);
	}

	/** 得到一个积分奖励后 */
	public void onReceiveAnniversaryScoreReward(int functionID,int index)
	{
		if(!_d.funDataMap.contains(functionID))
			return;
		
		var data=_d.funDataMap.get(functionID);
		
		data.rewardSet.add(index);

		// The reward id is resolved only for logging. It uses the threshold score at the claimed
		// index and the player's level through that function's section tool.
		SList<int> needScore = GActivityAnniversaryMainConfig.scoreSectionTool.needScoreDic.get(functionID);
		IntObjectMap<SectionTool<int>> sectionToolDic = GActivityAnniversaryMainConfig.scoreSectionTool.sectionToolDic.get(functionID);
		int targetScore = needScore[index];
		SectionTool<int> sectionTool = sectionToolDic.get(targetScore);
		int playLevel = hme.hrole.getHPartData().levelLevel;
		int rewardId = sectionTool.get(playLevel);
		GamePlusLog.Instance.GpLogActivityReward(functionID, rewardId);
		HGameC.redPoint.refreshOne(81);
		hme.dispatch(653, index);
	}

	/// <summary>
	/// 获取所有已获得的积分
	/// </summary>
	public int getAllReceiveScore(int functionID)
	{
		AnniversaryFunOneData funcData = _d.funDataMap.get(functionID);
		if (funcData == null)
		{
			return 0;
		}

		return (int)funcData.score;
	}
	
	/** 请求周年庆活动任务积分领取 */
	public bool ReceiveAnniversaryTaskScore(int id)
	{
		// Each check failure logs a warning and returns false with no request sent. True means a
		// claim request was sent, not that the score was granted.
		GActivityAnniversaryTaskConfig config = GActivityAnniversaryTaskConfig.getG(id);
		if(config==null)
		{
			me.warnLog("领取周年庆任务积分时,数据不存在",id);
			return false;
		}
		if(!_d.runningDatas.contains(config.funcID))
		{
			me.warnLog("领取周年庆任务积分时,任务数据不存在",id,config.funcID);
			return false;
		}
		
		var dic=_d.runningDatas.get(config.funcID);
		
		if(!dic.contains(id))
		{
			me.warnLog("领取周年庆任务积分时,保存的任务数据不存在",id,config.funcID);
			return false;
		}
		
		AchievementSaveData sData=dic.get(id);
		
		TaskConfig tConfig=TaskConfig.get(config.taskID);
		
		if(sData.num<tConfig.needNum)
		{
			me.warnLog("领取周年庆任务积分时,任务未完成",id,config.funcID,sData.num,tConfig.needNum);
			return false;
		}
		
		if(!_d.funDataMap.contains(config.funcID))
		{
			me.warnLog("领取周年庆任务积分时,数据不存在",config.funcID);
			return false;
		}

		if (_d.funDataMap.get(config.funcID).taskReceiveSet.contains(id))
		{
			me.warnLog("领取周年庆任务积分时,已领取任务奖励", config.funcID, id);
			return false;
		}

		EventTracker.Instance().Add("task_id", id).
			LogEvent("anniversary_task_point");
		EventTracker.Instance().Add("task_id", id).
			LogEventThinkData("anniversary_task_point");

		me.send(ReceiveAnniversaryTaskScoreRequest.create(id));
		return true;
	}
	
	/** 请求周年庆活动积分领取 */
	public void ReceiveAnniversaryScoreReward(int functionID,int index)
	{
		if(!_d.funDataMap.contains(functionID))
		{
			me.warnLog("领取周年庆积分奖励时,数据不存在",functionID,index);
			return;
		}
		
		if(_d.funDataMap.get(functionID).rewardSet.contains(index))
		{
			me.warnLog("领取周年庆积分奖励时,已经领取过当前index奖励",functionID,index);
			return;
		}
		
		SList<int> list=GActivityAnniversaryMainConfig.scoreSectionTool.needScoreDic.get(functionID);

		// The index is checked against the threshold list length and the current score is compared
		// with the threshold before the request is sent.
		if(index >= list.length())
		{
			me.warnLog("领取周年庆积分奖励时,index越界",functionID,index,list.length());
			return;
		}
		
		int needScore=list.get(index);
		
		int score=getAllReceiveScore(functionID);
		
		if(score < needScore)
		{
			me.warnLog("领取周年庆积分奖励时,积分不足",functionID,index,score,needScore);
			return;
		}

		me.send(ReceiveAnniversaryScoreRewardRequest.create(functionID,index));
	}

	/// <summary>
	/// 检查是否已经领取积分对应的奖励
	/// </summary>
	public bool CheckReceiveAward(int functionId,int index)
	{
		if(!_d.funDataMap.contains(functionId))
			return false;
		
		return _d.funDataMap.get(functionId).rewardSet.contains(index);
	}

	/// <summary>
	/// 检查任务是否已经兑换为积分了
	/// </summary>
	public bool CheckTaskReceive(int functionId, int taskId)
	{
		if(!_d.funDataMap.contains(functionId))
			return false;

		return _d.funDataMap.get(functionId).taskReceiveSet.contains(taskId);
	}

	private void LogScorePhaseFinish(int functionId, long lastScore, int score)
	{
		SList<int> list = GActivityAnniversaryMainConfig.scoreSectionTool.needScoreDic.get(functionId);
		// Logs every threshold in the range (lastScore, score]. For example, with thresholds
		// [100,300,600], going from 250 to 650 logs 300 and 600.
		for (int i = 0; i < list.length(); i++)
		{
			int needScore = list.get(i);
			if (needScore > lastScore && needScore <= score)
			{
				GamePlusLog.Instance.GpLogActivityScorePhaseFinish(functionId, needScore);
			}
		}
	}


	private bool CheckRedPoint(int functionId)
	{
		if (!_d.funDataMap.contains(functionId))
		{
			return false;
		}
		var funcData = _d.funDataMap.get(functionId);

		bool hasRedPoint = false;
		var achievementArray = _d.runningDatas.get(functionId);
		if (null != achievementArray)
		{
			var dataArray = achievementArray.getValueArr();
			// The first check is whether any saved task has met its need count and has not yet
			// been exchanged for score.
			foreach (var achievementData in dataArray)
			{
				if (funcData.taskReceiveSet.contains(achievementData.id))
				{
					continue;
				}
				
				var config = GActivityAnniversaryTaskConfig.getG(achievementData.id);
				GTaskConfig tConfig=GTaskConfig.getG(config.taskID);
				if (achievementData.num >= tConfig.needNum)
				{
					hasRedPoint = true;
					break;
				}
			}
		}
		if (hasRedPoint)
		{
			return true;
		}
		int score = getAllReceiveScore(functionId);
		SList<int> list=GActivityAnniversaryMainConfig.scoreSectionTool.needScoreDic.get(functionId);
		// The second check is whether any score threshold has been reached but its reward index
		// has not been claimed.
		for (int i = 0; i < list.length(); i++)
		{
			var needScore = list.get(i);
			if (score >= needScore && !funcData.rewardSet.contains(i))
			{
				hasRedPoint = true;
				break;
			}
		}
		return hasRedPoint;
	}

	/** 有红点 */
	public bool HasRedPoint()
	{
		//目前活动一和活动二最多只会有一个活动
		if(!hme.hactivity.checkCanJoinActivityForG(471))
			return false;

		// Only function 665's data is checked here, and the red point also shows when activity 471
		// still needs to be joined.
		return CheckRedPoint(665) || hme.hactivity.checkCanJoinActivityForNeedJoin(471);
	}
	
	/// <summary>
	/// 周年庆积分成就系统开启
	/// </summary>
	public void onSendAnniversaryComplete(AchievementSaveData sData)
	{
		GActivityAnniversaryTaskConfig config = GActivityAnniversaryTaskConfig.getG(sData.id);
		if(!_d.runningDatas.contains(config.funcID))
		{
			// The saved entry replaces any existing one for the same id within that function's
			// map.
			_d.runningDatas.put(config.funcID, new IntObjectMap<AchievementSaveData>());
		}
		IntObjectMap<AchievementSaveData> dic = _d.runningDatas.get(config.funcID);
		dic.put(sData.id, sData);
		
		hme.dispatch(655,sData.id);
		HGameC.redPoint.refreshOne(81);
	}
	
	/** 增加战斗力 */
	public void addScore(int functionID,int score)
	{
		AnniversaryFunOneData data=_d.funDataMap.get(functionID);
		
		if(data==null)
			return;
		
		data.score+=score;

		hme.debrisExchangeShop.onAddToken(-1, score, 274);

		HGameC.redPoint.refreshOne(81);
	}

	public bool CheckInitFunDataMap(int functionId)
	{
		return _d.funDataMap.contains(functionId);
	}
	
	public bool allComplete(int functionId)
	{
		if (_d.funDataMap.get(functionId) == null)
		{
			return false;
		}
		
		var passData = hme.activityBattlePass.getHPartData().funcDataMap.get(functionId);
		if (passData == null)
		{
			return false;
		}
		var cfgDic = GActivityBattlePassStageRewardConfig.getFuncDic(functionId);
		if (cfgDic == null)
		{
			return false;
		}
		// True only when at least one normal battle pass stage has been gained and the gained
		// count equals that function's configured stage count. For example, with 5 configured
		// stages, 5 gained returns true and 4 gained returns false.
		return passData.gainNormalStageIdSet.size() > 0 && passData.gainNormalStageIdSet.size() == cfgDic.size();
	}

	/// <summary>
	/// 通过funcId获取当前剩余对应类型代币数
	/// </summary>
	public long getCurrentDebris(int funcId)
	{
		AnniversaryFunOneData funcData = _d.funDataMap.get((int)funcId);
		if (funcData == null)
		{
			me.warnLog("碎片兑换消耗活动对应代币，活动数据为空，funcId：", funcId);
			// Returns -1 when there is no function data, which callers can tell apart from a real
			// score of 0.
			return -1;
		}

		return funcData.score;
	}

	/// <summary>
	/// 通过funcId消耗指定函数的代币
	/// </summary>
	public bool debrisExchangeCost(int funcId, int num)
	{
		AnniversaryFunOneData funcData = _d.funDataMap.get(funcId);
		if (funcData == null)
		{
			me.warnLog("碎片兑换消耗活动对应代币，活动数据为空，funcId：", funcId);
			return false;
		}
		// The score is only reduced when it covers the full cost, so a failed call leaves it
		// unchanged and skips event 744.
		if (funcData.score < num)
		{
			me.debugLog("碎片兑换消耗活动对应代币，代币不足，funcId：", funcId, ";需要：", num, ";拥有", funcData.score);
			return false;
		}

		funcData.score -= num;
		hme.dispatch(744, null);
		return true;
	}
}
