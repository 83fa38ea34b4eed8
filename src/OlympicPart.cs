/*
 * Tracks the player's Olympic activity. For each main function id, an OlympicData in _d.funcData
 * holds the chosen camp, claimed stage rewards and loop count, the daily level state, the current
 * periodic id and the player's guess bets. onActivityOpen maps an opened activity to its main
 * config, makes sure the entry exists with InitData, then resets the part matching the
 * sub-function. EnterLevel, levelResult and onDaily act on the first joinable main config found by
 * GetOneOpenFunc. Competition data for guessing is kept apart in guessData, set by BackGuessData
 * and not written into _d. Several methods read funcData entries directly and so rely on InitData
 * having created them first.
 */
using HGame;
using ShineEngine;
using TriPeaks.Global;
using UltimateFrame;
using UnityEngine;

public class OlympicPart: PlayerBasePart
{
	//moudle
	public HPlayer hme; //我的玩家

	//==============mUI_start====================//
	//==============mUI_end====================//

	private OlympicPartData _d;
	/// <summary>
	/// In-memory competition data keyed by competition id; it stays unset until BackGuessData is
	/// called, and the guess helpers read it directly.
	/// </summary>
	private IntObjectMap<OlympicCompetitionData> guessData;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer) player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (OlympicPartData) data;
	}
	
	public OlympicPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new OlympicPartData();
	}

	//初始化(服务器通讯数据接收后,初始化numData类)
	public override void init()
	{
	}

	//析构
	public override void dispose()
	{
	}

	//读取数据后处理
	public override void afterReadData()
	{
		// 吧奥运任务重设一遍
		if (_d == null || _d.runningDatas == null)
		{
			return;
		}

		// After loading, each stored task is rebuilt as an Olympic_End task and re-added to the
		// quest module's running tasks.
		foreach (var mainDic in _d.runningDatas)
		{
			foreach (var subDic in mainDic)
			{
				foreach (var data in subDic)
				{
					me.quest.reMakeTask(data.task,TaskType.Olympic_End,data.id);
					me.quest.addRunningTask(data.task);
				}
			}
		}
	}

	//构造函数
	public override void construct()
	{
		// Registers the callback that logs an analytics event when an Olympic_End task refreshes
		// in a completed state.
		me.quest.registTaskRefreshFunc(TaskType.Olympic_End, new System.Action<TaskData>(taskComplete));
	}
	
	private void taskComplete(TaskData data)
	{
		if (data.isComplete())
		{
			GamePlus.Analysis.EventTracker.Instance().Add("olympic_task_id", data.mainID).LogEventThinkData("olympic_task");
		}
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

	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id,atTime);
		
		// The activity's function may be the main function or one of its sub-functions; the
		// branches below compare it with the main id and each sub-function id of the resolved main
		// config.
		var funcId = GActivityConfig.getG(id).functionID;
		
		var activityMainId = GOlympicMainConfig.GetMainIdBySubId(funcId);
		var G = GOlympicMainConfig.getG(activityMainId);
		if (G == null)
		{
			return;
		}
		
		// Created before any branch so the Open methods below can read the entry directly.
		InitData(G.id);
		
		if (funcId == G.id)
		{
			OpenMainFunc(funcId);
		}
		else if (funcId == G.dailyLevelFuncId)
		{
			OpenDailyLevel(funcId);
		}
		else if (funcId == G.dailyGuessFuncId)
		{
			OpenDailyGuess(funcId);
		}
		else if(GOlympicPeriodicConfig.getG(activityMainId,funcId)!=null)
		{
			openPeriodic(activityMainId,funcId);
		}
	}

	private void InitData(int funcId)
	{
		var data = _d.funcData.get(funcId);
		if (data != null)
		{
			return;
		}

		data = new OlympicData();
		data.initDefault();
		_d.funcData.put(funcId, data);
	}

	private void OpenMainFunc(int funcId)
	{
		var G = GOlympicMainConfig.getG(funcId);
		if (G == null)
		{
			return;
		}

		var funcData = _d.funcData.get(funcId);
		// Opening the main function starts fresh: no camp, no claimed stages, no loops.
		funcData.campId = 0;
		funcData.stageRewardSet.clear();
		funcData.loopRewards = 0;
		Ctrl.localLog("奥运活动 开启主体活动 funcId",funcId);
	}

	private void OpenDailyLevel(int funcId)
	{
		var mainFuncId = GOlympicMainConfig.GetMainIdBySubId(funcId);
		var G = GOlympicMainConfig.getG(mainFuncId);
		if (G == null)
		{
			return;
		}

		var mainData = _d.funcData.get(mainFuncId);
		var subData = mainData.dailyLevel;
		// nowDay is zeroed so RefreshDailyLevel, whose day number is at least 1, always sees a new
		// day and picks the level.
		subData.nowDay = 0;
		subData.todayLevel = 0;
		subData.todayNumberOfPasses = 0;
		RefreshDailyLevel(mainFuncId);
		
		Ctrl.localLog("奥运活动 开启每日一关 funcId",funcId);
	}

	private void RefreshDailyLevel(int mainFuncId)
	{
		var mainActivityId = GOlympicMainConfig.getG(mainFuncId);
		var activityId = GActivityConfig.getIDByFunctionID(mainActivityId.dailyLevelFuncId);
		var subActivityConfig = GActivityConfig.getG(activityId);
		if (subActivityConfig == null)
		{
			return;
		}

		if (!hme.hactivity.IsActivityRunning(activityId))
		{
			return;
		}
		
		// The day count runs from the sub-activity's latest start time; a start time that is unset
		// or in the future leaves the data as it is.
		var prevTimestamp = subActivityConfig.startTimeT.getPrevTime();
		if (prevTimestamp<=0|| prevTimestamp > me.getTimeMillis())
		{
			return;
		}
		
		int numDay = TimeUtils.getDisBetweenDay(prevTimestamp,me.getTimeMillis());
		if (numDay < 0)
		{
			return;
		}
		// Days are 1-based: a start earlier today gives numDay 0 and day 1, and a start yesterday
		// gives day 2. Only a change of day resets the pass counter and picks that day's level.
		var diffDay = numDay+1;
		var data = _d.funcData.get(mainFuncId);
		var subData = data.dailyLevel;
		if (diffDay != subData.nowDay)
		{
			subData.nowDay= diffDay;
			subData.todayNumberOfPasses = 0;
			subData.todayLevel= mainActivityId.GetDailyLevelByDay(diffDay);
			Ctrl.localLog("奥运活动 每日一关，刷新天，funcId",mainFuncId,";nowDay",subData.nowDay,";今日关卡Id",subData.todayLevel);
		}
	}

	
	private void OpenDailyGuess(int funcId)
	{
	
	}

	/** 请求进入关卡，尝试扣除钻石*/
	public bool EnterLevel(int levelId)
	{
		var G = GetOneOpenFunc();
		if (G == null)
		{
			return false;
		}
		
		var activityFuncId = G.dailyLevelFuncId;
		if (activityFuncId == 0)
		{
			return false;
		}
		
		var activityId = GActivityConfig.getIDByFunctionID(activityFuncId);
		
		if (!hme.hactivity.checkCanJoinActivity(activityId))
		{
			Ctrl.localLog("奥运活动 每日一关未开启，funcId",G.id,activityFuncId);
			return false;
		}
		var data = _d.funcData.get(G.id);
		if (data == null)
		{
			return false;
		}
		
		var subData = data.dailyLevel;
		if (subData.todayLevel != levelId)
		{
			Ctrl.localLog("奥运活动 每日一关 错误的关卡Id，funcId",G.id,activityFuncId,";todayLevel",subData.todayLevel,";enterLevelId",levelId);
			return false;
		}

		// dailyLevelCost has one entry per allowed entry that day, so its length caps the entries;
		// with 3 entries, passes 0, 1 and 2 are charged cost[0], cost[1] and cost[2], and a fourth
		// is refused.
		if (subData.todayNumberOfPasses >= G.dailyLevelCost.Length)
		{
			Ctrl.localLog("奥运活动 每日一关，进关次数已达上限,funcId:",G.id,";todayNumberOfPasses",subData.todayNumberOfPasses);
			return false;
		}
		
		var cost = G.dailyLevelCost[subData.todayNumberOfPasses];
		if (!hme.hrole.hasCurrency(cost.key,cost.value))
		{
			Ctrl.localLog("奥运活动 每日一关，进入关卡时消耗不足，funcId",G.id,activityFuncId,";cost",cost.toDataString(),";todayNumberOfPasses：",subData.todayNumberOfPasses);
			return false;
		}
		
		hme.hrole.costCurrency(cost.key, cost.value,ReCurrencyType.OlympicDailyLevelCost);
		// Counted only after the currency is spent, so a failed check never uses up an entry.
		subData.todayNumberOfPasses++;
		Ctrl.localLog("奥运活动 每日一关,进入关卡，funcId",G.id,activityFuncId,";todayLevelId",subData.todayLevel,";todayNumberOfPasses",subData.todayNumberOfPasses);
		return true;
	}

	public GOlympicMainConfig GetOneOpenFunc()
	{
		// Returns the first main config whose activity can be joined, in the dictionary's
		// iteration order, or null.
		foreach (var frc in GOlympicMainConfig.getGDic())
		{
			var activityId = GActivityConfig.getIDByFunctionID(frc.id);
			if (hme.hactivity.checkCanJoinActivity(activityId))
			{
				return frc;
			}
		}

		return null;
	}
	

	public void OnOlympicCampJoin(int funcId,int campId)
	{
		// Stores the chosen camp on the entry and notifies listeners.
		_d.funcData.get(funcId).campId = campId;
		hme.dispatch(GameEventType.OlympicCampJoined);
	}

	public void OnOlympicGotStageReward(int funcId, IntList stageList, int loopNum, SList<ItemData> itemList)
	{
		var data = _d.funcData.get(funcId);
		// loopNum adds to the loop count, and new stage ids are merged without duplicates before
		// listeners and the OlympicReward red point are refreshed.
		data.loopRewards += loopNum;
		for (int i = 0; i < stageList.Count; i++)
		{
			if (!data.stageRewardSet.contains(stageList[i]))
			{
				data.stageRewardSet.add(stageList[i]);
			}
		}
		hme.dispatch(GameEventType.OlympicRewardsGeted, itemList);
		HGameC.redPoint.refreshOne(RedPointConfig.OlympicReward);

	}
	
	//==============mProto_start====================//

	public void levelResult(SList<GameLevelOperationData> operationList)
	{
		var G = GetOneOpenFunc();
		if (G == null)
		{
			return;
		}

		var activityFuncId = G.dailyLevelFuncId;
		var activityId = GActivityConfig.getIDByFunctionID(activityFuncId);
		if (!hme.hactivity.checkCanJoinActivity(activityId))
		{
			return;
		}



		// The success and fail counts from the level operations are summed, and the sum times
		// G.coefficient is paid in G.currency; counts 1 and 1 with coefficient 5 pay 10. Nothing
		// is paid when the sum is 0.
		var num = hme.hquest.checkGameLevelTask(new int[] { TaskType.task_gameLevels, TaskType.Success },operationList).key + hme.hquest.checkGameLevelTask(new[] { TaskType.task_gameLevels, TaskType.Fail }, operationList).key;
		var cost = num * G.coefficient;
		if (num > 0)
		{
			me.role.addCurrency(G.currency, cost,ReCurrencyType.OlympicDailyLevelReward);
		}
	}

	
	/// <summary>
	/// Format for the local save key that holds the first bet time per competition and nation; the
	/// two ids are written one after the other.
	/// </summary>
	private string key = "GuessBet{0}{1}";
	private string newIndex = "guessNewIndex";
	public void BackGuessData(IntObjectMap<OlympicCompetitionData> competitionDic)
	{
		guessData = competitionDic;
	}

	//获取竞猜数据
	public IntObjectMap<OlympicCompetitionData> GetGuessData()
	{
		return guessData;
	}
	
	public OlympicCompetitionData GetGuessDataByIndex(int index)
	{
		return guessData.get(index);
	}

	//回调竞猜结果
	public void BackGuessBetData(int func, int competitionId, int nation,IntIntMap guessMap,int num)
	{
		var data = GetGuessDataByIndex(competitionId);
		// Adds the bet to the competition's shared per-nation total in guessData.
		if (data.guessMap.contains(nation))
		{
			var tempNum = data.guessMap.get(nation);
			data.guessMap[nation] = tempNum + num;
		}
		else
		{
			data.guessMap.put(nation,num);
		}

		//下注缓存
		var funcData=getHPartData().funcData[func];
		// The bet is also added to the player's own bets in funcData, keyed by competition and
		// then nation. The local time is saved only on a nation's first bet in that competition,
		// so later bets keep the first time.
		if (!funcData.guessMap.contains(competitionId))
		{
			IntIntMap tempDic=new IntIntMap();
			funcData.guessMap[competitionId] = tempDic;
			tempDic.put(nation,num);
			//记录本地时间
			HGameC.playerSave.setLong(string.Format(key,competitionId,nation),DateControl.getTimeMillis());
		}
		else
		{
			var tempDic = funcData.guessMap[competitionId];
			if (tempDic.contains(nation))
			{
				tempDic[nation] = tempDic[nation] + num;
			}
			else
			{
				tempDic.put(nation,num);
				//记录本地时间
				HGameC.playerSave.setLong(string.Format(key,competitionId,nation),DateControl.getTimeMillis());
			}
		}
	}
	
	//是否第一次下注
	public long GetGuessFirstTime(int id,int nation)
	{
		return HGameC.playerSave.getLong(string.Format(key,id,nation));
	}

	//检查本地是否有该竞猜的下注
	public bool IsBeatGuess(int funcId,int guessID)
	{
		var dic = getHPartData().funcData;
		if (!dic.contains(funcId))
		{
			return false;
		}

		var data = dic[funcId];
		if (!data.guessMap.contains(guessID))
		{
			return false;
		}

		// A competition counts as bet on only when at least one nation entry exists.
		return data.guessMap[guessID].Count>0;
	}
	
	//是否领取奖励
	public bool IsGetReward(int funcId,int guessID)
	{
		var dic = getHPartData().funcData;
		if (!dic.contains(funcId))
		{
			return false;
		}

		var data = dic[funcId];
		return data.gotRewardGuessSet.contains(guessID);
	}
	
	//回调领取奖励
	public void GuessRewardBack(int funcId,int competitionId, int code,int rewardCount)
	{
		var data = getHPartData().funcData[funcId];
		data.gotRewardGuessSet.add(competitionId);
	}

	//检查是否有新竞猜
	public bool IsShowNew()
	{
		var curIndex = HGameC.playerSave.getStringNum(newIndex);
		var guessData = GetGuessData();
		var nowTime = DateControl.getTimeMillis();
		// Only the first competition whose start-to-end window contains now is compared with the
		// saved index, using its type; later ones are not looked at.
		foreach (var comData in guessData)
		{
			if (nowTime > comData.startTime && nowTime < comData.endTime)
			{
				return curIndex != comData.type;
			}
		}

		return false;

	}
	
	//设置当前开启展示的竞猜ID
	public void SetCurrGuessID(int index)
	{
		HGameC.playerSave.setStringNum(newIndex,index);
	}

	//是否可以领取
	public bool IsHaveReward()
	{
		var guessData = GetGuessData();
		var nowTime = DateControl.getTimeMillis();
		foreach (var comData in guessData)
		{
			// A reward is claimable once the competition's openTime is set and reached, the player
			// has bet on it, and it is not yet in gotRewardGuessSet. The competition type serves
			// as the guess id under OLYMPIC_MAIN.
			if (comData.openTime > 0 && nowTime >= comData.openTime && IsBeatGuess(FunctionConfig.OLYMPIC_MAIN,comData.type) &&
			    !IsGetReward(FunctionConfig.OLYMPIC_MAIN,comData.type))
			{
				return true;
			}
		}

		return false;
	}

	//打开周期积分功能
	private void openPeriodic(int mainFuncId,int periodicId)
	{
		var G = GOlympicPeriodicConfig.getG(mainFuncId,periodicId);
		// HasRedPoint compares the stored periodic id with the saved last-period value.
		_d.funcData.get(mainFuncId).currPeriodic = periodicId;
	}

	public bool HasRedPoint()
	{
		var currPeriodic = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.OLYMPIC_LAST_PERIOD);
		var data = hme.olympic.getHPartData();
		if (data == null)
		{
			return false;
		}

		if (data.funcData == null)
		{
			return false;
		}

		var d = data.funcData.get(FunctionConfig.OLYMPIC_MAIN);
		if (d == null)
		{
			return false;
		}
		
		
		// A periodic id that differs from the saved one shows the red point before any score
		// check.
		if (d.currPeriodic != currPeriodic)
		{
			return true;
		}

		int rewardPointNum = 0;
		if (d.stageRewardSet!=null&&d.stageRewardSet.Count > 0)
		{
			rewardPointNum = d.stageRewardSet.Count;
		}
		
		var mG = GOlympicMainConfig.getG(FunctionConfig.OLYMPIC_MAIN);

		long needPoint = 0;
		long rewardPoint = 0;

		// Treats the n claimed stages as stages 1..n and sums the score they used; a stage without
		// config costs loopScore, and each loop reward adds another loopScore.
		for (int i = 1; i <= rewardPointNum; i++)
		{
			var stageG = GOlympicStageConfig.getG(FunctionConfig.OLYMPIC_MAIN, i);
			if (stageG != null)
			{
				needPoint += stageG.needScore;
			}
			else
			{
				needPoint += mG.loopScore;
			}
		}

		needPoint += d.loopRewards * mG.loopScore;

		var nextStageG = GOlympicStageConfig.getG(FunctionConfig.OLYMPIC_MAIN, rewardPointNum + 1);
		if (nextStageG != null)
		{
			rewardPoint = nextStageG.needScore;
		}
		else
		{
			rewardPoint = mG.loopScore;
		}

		// Shows the point when the unspent score reaches the next threshold. With stages 1 and 2
		// claimed at 100 and 200, no loops, stage 3 needing 300 and a score of 650, 650-300=350 is
		// at least 300, so the result is true.
		return (int)(hme.hrole.getCurrency(CurrencyType.OlympicScore) - needPoint) >= rewardPoint;
	}

	public override void onDaily()
	{
		base.onDaily();
		var mainFunc = GetOneOpenFunc();
		if (mainFunc == null)
		{
			return;
		}
		// Each new day updates the daily level for the first joinable main config, then notifies
		// listeners.
		RefreshDailyLevel(mainFunc.id);
		hme.dispatch(GameEventType.UpdateOlympicDailyLevel);

	}
	//==============mProto_end====================//

	//==============proto===================

	//==============force_send_begin====================//

	//==============force_send_end====================//

	public SList<RankData> TransfomeRankDatas(SList<KeyData> list)
	{
		var rankDatas = new SList<RankData>(list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			var data = list[i];
			// Keeps only RankData entries, in order; other KeyData items are dropped.
			if (data is RankData rankData)
			{
				rankDatas.add(rankData);
			}
		}

		return rankDatas;
	}

	public void onAddCurrency(int currencyType, long value, int way)
	{
		// Positive OlympicScore earned from daily level rewards is also added to activityDeltaNum
		// under ID_GOLD, creating the entry on first use.
		if (currencyType == CurrencyType.OlympicScore
		    &&way == ReCurrencyType.OlympicDailyLevelReward&&value>0)
		{
			if (hme.hrole.activityDeltaNum.contains(ActivityConfig.ID_GOLD))
			{
				hme.hrole.activityDeltaNum.addValue(ActivityConfig.ID_GOLD, (int)value);
			}
			else
			{
				hme.hrole.activityDeltaNum.put(ActivityConfig.ID_GOLD, (int)value);
			}
		}
	}

	public bool IsHaveCamp()
	{
		var data = getHPartData();
		if (data == null)
		{
			return false;
		}

		// A camp id above zero means a camp was joined; OpenMainFunc resets it to 0.
		return data.funcData.get(FunctionConfig.OLYMPIC_MAIN).campId > 0;
	}
}
