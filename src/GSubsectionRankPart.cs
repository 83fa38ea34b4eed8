/*
 * Client player part for the subsection rank activities. It keeps one running task per function id
 * in runningDataMap, registers those tasks with the quest system after load or when the server
 * pushes new ones, and reacts to their refreshes. When a rank refresh event arrives, it compares
 * the tool's current value and rank with copies in local player save, keyed by functionId * 1000
 * plus one of the save flags, and caches the gains in deltaScoreMap and deltaRankMap for display.
 * It also tracks claimed score reward indexes per function, resetting them when a bound activity
 * opens and dropping all data for a function when its activity closes.
 */
using PeltaLor.utils;
using ShineEngine;
using TriPeaks.Global;

public class GSubsectionRankPart:PlayerBasePart
{
	public HPlayer hme;

	/// <summary>
	/// The same object handed to setData, cast once so the methods here can read runningDataMap and
	/// gainScoreRewardIndexSetMap directly.
	/// </summary>
	GSubsectionRankPartData _d;
	
	//============localSaveFlags============
	//==============================

	/// <summary>历史上线是否进入过分段上榜</summary>
	public const int IsInRankListSaveFlag=2;
	/// <summary>旧当前值，用于计算客户端未收到with数据时的增量</summary>
	public const int PrevRankValueSaveFlag=3;
	/// <summary>上次查看时的值</summary>
	public const int OldScoreSaveFlag=10;
	/// <summary>排名上升的差值　（缓存起来，当开启活动积分上升界面展示后再清除）</summary>
	public const int RankScoreUpDeltaSaveFlag=11;
	/// <summary>上次查看时的排名</summary>
	public const int OldRankSaveFlag=12;
	/// <summary>新的排名</summary>
	public const int NewRankSaveFlag=13;

	//==============================

	/// <summary>活动积分增量数据缓存 functionID->增量积分数</summary>
	public IntLongMap deltaScoreMap=new IntLongMap();	//需要时再刷新
	/// <summary>活动排名增量数据缓存 functionID->增量排名数</summary>
	public IntIntMap deltaRankMap=new IntIntMap();		//需要时再刷新
	/// <summary>上次任务完成次数</summary>
	IntIntMap lastTaskNumMap=new IntIntMap();

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(GSubsectionRankPartData)data;
	}

	/// <summary>获取部件上玩家数据拷贝</summary>
	public GSubsectionRankPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GSubsectionRankPartData();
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
		// Re-registers every stored task with the quest system under the subsection rank type and
		// seeds lastTaskNumMap with its saved count, so the first refresh after loading measures
		// progress from the stored value.
		_d.runningDataMap.forEach((k,v)=>
		{
			me.quest.reMakeTask(v.task,FunctionType.subsectionRank,v.id);
			me.quest.addRunningTask(v.task);
			lastTaskNumMap.put(k, v.task.num);
		});

	}

	public override void construct()
	{
		// Task refreshes for FunctionType.subsectionRank are routed to taskRefresh; the completion
		// callback registered beside it has an empty body.
		me.addListener(GameEventType.FuncRefreshSubsectionRank,onFuncRefreshSubsectionRank);

		me.quest.registTaskCompleteFunc(FunctionType.subsectionRank,taskComplete);
		me.quest.registTaskRefreshFunc(FunctionType.subsectionRank,taskRefresh);
	}

	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{

	}

	/// <summary>
	/// 活动关闭时
	/// </summary>
	public override void onFunctionClose(int id)
	{
	}

	/// <summary>任务被刷新</summary>
	private void taskRefresh(TaskData data)
	{
		//分段排行任务改变，前端通知界面
		me.dispatch(GameEventType.SubsectionRank_PowerChange);

		// For function ids 379 and 380, phase logging runs before lastTaskNumMap is overwritten
		// below, because LogScorePhaseFinish reads the previous count from that map; swapping the
		// two steps would make every logged range empty.
		if (data.mainID == 379 || data.mainID == 380) {
			LogScorePhaseFinish(data.mainID, data.num);
		}
		lastTaskNumMap.put(data.mainID, data.num);
	}

	/// <summary>任务完成时</summary>
	private void taskComplete(TaskData data)
	{
	}

	private void onFuncRefreshSubsectionRank(object args)
	{
		//分数排名增量
		int functionId = (int) args;
		// The args object must be a boxed int function id; any other type throws on the unboxing
		// cast.
		PlayerSubsectionRankTool tool = me.func.getSubsectionRankTool(functionId);
		
		//空
		if(tool.getRankData() == null)
		{
			return;
		}
		
		long rankValue = tool.getRankData().value;
		
		// A missing rank record or a value of zero or less leaves all saved keys and both delta
		// maps untouched.
		if(rankValue <= 0)
		{
			return;
		}

		//进入上榜
		hme.system.saveKeepBoolean(functionId * 1000 + IsInRankListSaveFlag,true);

		//获取旧的积分
		int oldValue = HGameC.playerSave.getInt(functionId * 1000 + OldScoreSaveFlag);
		// Each save key packs the function id and a flag: for function 257 the old score lives at
		// 257 * 1000 + 10 = 257010. On a gain, for example old 120 and new 150, deltaScoreMap is
		// cleared first so it holds only the latest function's gain, and 30 goes both to the save
		// and to the map.
		if (rankValue > oldValue)
		{
			hme.subsectionRank.deltaScoreMap.clear();
			HGameC.playerSave.setInt(functionId * 1000 + RankScoreUpDeltaSaveFlag,(int) rankValue - oldValue);
			hme.subsectionRank.deltaScoreMap.put(functionId, rankValue - oldValue);
			// The gain is also credited to the activity counter, but only while the end game view
			// is showing and the function maps to an activity id above zero.
			if (HGameUI.endGame.isShow) {
				int actId = GActivityConfig.getIDByFunctionID(functionId);
				if (actId > 0) {
					hme.hrole.AddActivityDeltaNum(actId, (int) rankValue - oldValue);
				}
			}
		}
		// The new value is saved even when it is not larger, so a drop lowers the baseline for the
		// next comparison.
		HGameC.playerSave.setInt(functionId * 1000 + OldScoreSaveFlag,(int) rankValue);

		//获取旧排名
		int oldRank = HGameC.playerSave.getInt(functionId * 1000 + NewRankSaveFlag);
		int rank = tool.getRankData().rank;
		// A smaller rank number than a saved one gives a positive delta, oldRank - rank.
		if (oldRank > 0 && rank > 0 && rank < oldRank)
		{
			hme.subsectionRank.deltaRankMap.clear();
			hme.subsectionRank.deltaRankMap.put(functionId, oldRank - rank);
		}
		// The previous NewRankSaveFlag entry is shifted into OldRankSaveFlag before the current
		// rank overwrites it; a saved rank of 0, as on the first refresh, never yields a rank
		// delta.
		HGameC.playerSave.setInt(functionId * 1000 + OldRankSaveFlag,oldRank);
		HGameC.playerSave.setInt(functionId * 1000 + NewRankSaveFlag,rank);
	}

	/// <summary>
	/// 刷新单个宝箱数据
	/// </summary>
	/// <param name="functionID">活动Id</param>
	/// <param name="data">数据</param>
	public void onRefreshTreasureTaskData(int functionID,AchievementData data)
	{
		//已有任务，则只刷新任务状态
		if(_d.runningDataMap.contains(functionID))
		{
			// An existing entry only takes the server's count; its task is already registered with
			// the quest system, so it is not re-made.
			_d.runningDataMap.get(functionID).task.num = data.task.num;
		}
		else//新制任务
		{
			// A new entry is re-made and added to the running tasks before it is stored, the same
			// steps afterReadData applies after loading.
			me.quest.reMakeTask(data.task,FunctionType.subsectionRank,data.id);
			me.quest.addRunningTask(data.task);
			_d.runningDataMap.put(functionID,data);

		}
	}

	/// <summary> 分段排行功能类型 </summary>
	public bool isSubsectionActivity(int activityId)
	{
		// These are fixed id lists that overlap: 53 and 54 pass all three activity checks, and 445
		// passes this one and the winning check.
		return (activityId == 42 || activityId == 34 || activityId == 54 || activityId == 53 || activityId == 49 || activityId == 46 || activityId == 45 || activityId == 445);
	}
	public bool isOnlySubsectionActivity(int activityId)
	{
		return activityId == 54 || activityId == 53;
	}
	public bool isOnlySubSectionActivityAndWinning(int activityId)
	{
		return activityId == 54 || activityId == 53 || activityId == 445;
	}
	/// <summary>
	/// 功能跳转支持活动
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public bool isSubsectionFunction(int functionId)
	{
		// Unlike the activity checks above, this compares function ids,
		// FunctionType.subsectionRank among them.
		return functionId == FunctionType.subsectionRank || functionId == 257 || functionId == 380
			|| functionId == 379 || functionId == 349 || functionId == 258 || functionId == 256 || functionId == 541;
	}

	//分段宝藏视图调用的活动数组
	public int[] getSubsectionArray()
	{
		// A new array is built on each call, so a caller may change it without affecting others.
		return new int[]{FunctionType.subsectionRank,257,379,380,520};
	}
	//富豪活动
	public long getSubsectionRichScore()
	{
		long value = 0;
		// Reads the count of the running task stored under function id 520, but only while
		// activity 62 can be joined; otherwise the result is 0.
		if (hme.hactivity.checkCanJoinActivityForG(62) && _d.runningDataMap.contains(520))
		{
			value = _d.runningDataMap.get(520).task.num;
		}
		return value;
	}
	/// <summary>
	/// 获取分段排行活动进度条总分
	/// </summary>
	/// <param name="functionId">分段活动名</param>
	/// <returns></returns>
	public int GetSubsectionProgressTotalScore(int functionId)
	{
		// The score is the task count times the config's scoreRate, for example 12 * 5 = 60; a
		// function with no running task gives 0.
		if (_d.runningDataMap.get(functionId) != null)
		{
			int taskNum = _d.runningDataMap.get(functionId).task.num;
			SubsectionRankConfig cfg = GSubsectionRankConfig.getG(functionId);
			return taskNum * cfg.scoreRate;
		}
		return 0;
	}
	/// <summary>
	/// 领取分段积分奖励
	/// </summary>
	/// <param name="functionId">活动Id</param>
	/// <param name="rewardIndex">分段积分的下标</param>
	public void GetSubsectionProgress(int functionId,int rewardIndex)
	{
		// The index is recorded locally, creating the set on first use, and then
		// SubsectionRank_AwardGain carries {functionId, rewardIndex} to listeners.
		IntSet intSet = _d.gainScoreRewardIndexSetMap.get(functionId);
		if (intSet != null)
		{
			intSet.add(rewardIndex);
		}
		else
		{
			IntSet newSet = new IntSet();
			newSet.add(rewardIndex);
			_d.gainScoreRewardIndexSetMap.put(functionId, newSet);
		}
		object[] data = new object[] {functionId,rewardIndex};
		hme.dispatch(GameEventType.SubsectionRank_AwardGain,data);
	}

	public override void onActivityOpen(int id, bool atTime)
	{
		// For the listed activity ids, every config bound to the opened activity gets an empty
		// claimed-index set for its function, either new or cleared, so rewards from an earlier
		// round show as unclaimed again. CHARTS_MAX_STEP is reset to "-1" for every opened
		// activity, listed or not.
		switch (id)
		{
			//分段宝藏活动
			case 34:
			case 42:
			case 53:
			case 54:
			case 62:
				SubsectionRankConfig.getDic().forEachValue(v => {
					if(v.bindActivityID == id)
					{
						int functionID = GActivityConfig.getG(v.bindActivityID).functionID;
						if(!_d.gainScoreRewardIndexSetMap.contains(functionID))
						{
							IntSet newSet = new IntSet();
							_d.gainScoreRewardIndexSetMap.put(functionID, newSet);
						}
						else
						{
							_d.gainScoreRewardIndexSetMap.get(functionID).clear();
						}
					}
				});
				break;
		}
		HGameC.playerSave.setString(ConstData.CHARTS_MAX_STEP, "-1");
	}

	/// <summary>
	/// 活动结束时
	/// </summary>
	/// <param name="id"></param>
	/// <param name="atTime"></param>
	public override void onActivityClose(int id, bool atTime)
	{
		// The function id comes from the activity config; when that function has a running entry,
		// its task leaves the quest system and both its claimed indexes and its running data are
		// removed. CHARTS_MAX_STEP is reset whether or not anything was removed.
		int functionID = GActivityConfig.getG(id).functionID;
		//活动关闭，移除宝箱任务
		if(_d.runningDataMap.contains(functionID))
		{
			TaskData mTaskData = _d.runningDataMap.get(functionID).task;
			if(mTaskData != null)
			{
				me.quest.removeRunningTask(mTaskData);
				me.quest.releaseTask(mTaskData);
			}
			//清空宝箱领取数据
			_d.gainScoreRewardIndexSetMap.remove(functionID);
			//清空宝箱数据
			_d.runningDataMap.remove(functionID);
		}
		HGameC.playerSave.setString(ConstData.CHARTS_MAX_STEP, "-1");
	}

	//==============分段打点==============

	private void LogScorePhaseFinish(int functionId, int num) 
	{
		// Logs each configured stage score inside (lastScore, score]: with scoreRate 10, a
		// previous count of 3 and a new count of 7 the range is (30, 70], so a stage at 50 is
		// logged while stages at 30 and 80 are not.
		int lastNum = lastTaskNumMap.get(functionId);
		SubsectionRankConfig subsectionRank = GSubsectionRankConfig.getG(functionId);
		int lastScore = lastNum * subsectionRank.scoreRate;
		int score = num * subsectionRank.scoreRate;
		GSubsectionRankConfig.scoreSectionTool.needScoreDic.get(functionId).forEach(stageScore => 
		{
			if (stageScore > lastScore && stageScore <= score) 
			{
				PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, stageScore);
			}
		});
	}
}
