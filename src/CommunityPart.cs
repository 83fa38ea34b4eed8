/*
 * Keeps the player's community state in a CommunityPartData and builds community quests, help
 * requests, reward claims and the team treasure activity on top of it. Nearly every member reads
 * _d, so setData must have run first. construct registers taskRefresh and taskComplete with the
 * quest system for QuestType.Community. Running tasks live in _d.runningDatas: initRunningDatas
 * hands them to the quest system after data is read or replaced, and taskComplete moves one into
 * completeTaskIDMap and records its id in taskCompleteID. clearTask releases them all on exit, on
 * replacement and on a daily reset while offline. State changes are announced to listeners through
 * hme.dispatch.
 */
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// 社区 角色部件
/// </summary>
public class CommunityPart:PlayerBasePart
{
	/// <summary>
	/// Held on the part itself rather than in _d, and only read and written through visibleQuantity
	/// and SetVisibleQuantity.
	/// </summary>
	private int _visibleQuantity;

	/** 显示积分数 */
	public int scoreToShow;

	public HPlayer hme;

	private CommunityPartData _d;
	/// <summary>
	/// Created the first time taskComplete runs, so getTaskCompleteID returns null until some
	/// community task has completed. It sits outside _d and is emptied by clearTaskCommpleteID.
	/// </summary>
	private SList<int> taskCompleteID;
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(CommunityPartData)data;
	}

	public CommunityPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new CommunityPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
		initRunningDatas();
	}

	public override void construct()
	{
		// The quest system calls back here for every Community quest event. The callbacks then
		// ignore any task whose mainID is not a key of runningDatas.
		me.quest.registTaskRefreshFunc(QuestType.Community,taskRefresh);
		me.quest.registTaskCompleteFunc(QuestType.Community,taskComplete);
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

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id,atTime);
		// Team treasure data is keyed by the activity config's functionID. A first opening stores
		// a fresh default entry. A later opening keeps the entry but empties receiveSet, so chests
		// claimed through UpdateActivityRewardSet can be claimed again.
		if(id == FunctionType.CommunityTeamTreasure)
		{
			GActivityConfig config = GActivityConfig.getG(FunctionType.CommunityTeamTreasure);
			CommunityActivityPlayerBaseData data = _d.activityDataMap[config.functionID];
			if(data == null)
			{
				CommunityActivityPlayerTeamTreasureData teamTreasureData = new CommunityActivityPlayerTeamTreasureData();
				teamTreasureData.initDefault();
				_d.activityDataMap.put(config.functionID,teamTreasureData);
			}
			else
			{
				((CommunityActivityPlayerTeamTreasureData)data).receiveSet.clear();
			}
		}
	}

	//退出社区
	public void ExitCommunity(long exitCommunityTime,long lastExitCommunityID)
	{
		// A communityID of 0 means no community; OnCommunityClick opens the create/join UI unless
		// the id is above 0.
		_d.communityID=0;
		//退出时间
		_d.exitCommunityTime=exitCommunityTime;
		//退出id
		_d.lastExitCommunityID=lastExitCommunityID;
		//是否有领取社区奖励
		_d.haveUnclaimedGift = false;
		_d.helpPlayerList.clear();
		// Tasks are released from the quest system before CommunityControl is told about the exit.
		clearTask();
		CommunityControl.Instance.ExitCommunity();
	}

	public override void onDaily()
	{
		base.onDaily();
		CommunityControl.Instance.DailyClear();
		// Zeroing both send times drops the help request cooldowns that SetReqTime starts. The
		// event lets listeners refresh their cooldown display.
		_d.sendItemTime = 0;
		_d.sendTicketTime = 0;
		hme.dispatch(GameEventType.ChangeCommunityReqCDTime);
		
		// When checkOnline(false) reports true, the method returns here and the running tasks are
		// kept. Only the other case clears them.
		if(hme.hsystem.checkOnline(false))
		{
			return;
		}

		//清除任务
		clearTask();
	}

	//设置请求时间。发送成功请求的时候是去掉冷却时间
	public void SetReqTime(int type)
	{
		//物品
		if (type == HelpType.Item)
		{
			// Every type other than HelpType.Item is stored as a ticket request time.
			_d.sendItemTime = DateControl.getTimeMillis();
		}
		//门票
		else
		{
			_d.sendTicketTime = DateControl.getTimeMillis();
		}
		hme.dispatch(GameEventType.ChangeCommunityReqCDTime);
	}

	/** 添加我向大家请求帮助的数据 */
	public void AddMyHelpIns(long insID)
	{
		_d.helpedItemInstanceIDSet.add(insID);
		hme.dispatch(GameEventType.CommunityAddHelpData, insID);
	}

	/** 添加请让我帮忙的数据 */
	public void AddHelpMeData(CommunityHelpPlayersData player)
	{
		_d.helpPlayerList.add(player);
		// 如果帮助界面打开的话，检测下界面状态
		if(HGameUI.community.isShow)
		{
			CommunityControl.Instance.CheckShowGetTickUI();
		}
	}

	/**获取请求我帮助的玩家列表 */
	public SList<CommunityHelpPlayersData> GetShowHelpedList()
	{
		return _d.helpPlayerList;
	}

	//领取奖励成功
	public void AddMyRewardIns(long insID)
	{
		_d.receiverInstanceIdSet.add(insID);
		hme.dispatch(GameEventType.CommunityAddRewardData, insID);
	}

	public bool IsGetRewardMessage(long ins)
	{
		// Returns false when the set is null, as well as when the id is absent.
		LongSet longSet = getHPartData().receiverInstanceIdSet;
		if (longSet != null && longSet.contains(ins))
			return true;
		return false;
	}

	public void updateMeCommunityID(long communityID)
	{
		_d.communityID=communityID;
	}

	public int visibleQuantity()
	{
		return _visibleQuantity;
	}
	
	public void SetVisibleQuantity(int _value)
	{
		_visibleQuantity = _value;
	}

	private void taskRefresh(TaskData data)
	{
		AchievementData achieveData=_d.runningDatas.get(data.mainID);
		if (achieveData==null)
			return;

		// Only tasks tracked in runningDatas raise the state change event, which carries false
		// here.
		hme.dispatch(GameEventType.CommunityTaskStateChange,false);
	}

	private void taskComplete(TaskData data)
	{
		AchievementData achieveData=_d.runningDatas.get(data.mainID);
		if (achieveData==null)
			return;

		int key = data.mainID;

		// The task is taken out of the quest system and out of runningDatas before its completion
		// record is written. A later clearTask therefore does not release it a second time.
		me.quest.removeRunningTask(achieveData.task);
		me.quest.releaseTask(achieveData.task);

		_d.runningDatas.remove(key);

		AchievementCompleteData complete=new AchievementCompleteData();
		complete.id=key;
		// Completion is stored with time 0 and the reward not yet taken.
		complete.time=0;
		complete.hasGotReward=false;
		_d.completeTaskIDMap.put(key,complete);
		
		if (taskCompleteID == null)
		{
			taskCompleteID=new SList<int>();
		}
		taskCompleteID.add(key);

		EventTracker.Instance().Add("task_id", key)
			.Add("community_id",hme.community.getHPartData().communityID)
			.LogEvent("community_task_finish");
	}

	private void clearTask()
	{
		// Null values are skipped; each non-null entry's task is removed from the running list and
		// then released.
		foreach(var value in _d.runningDatas.getValues())
		{
			if(value != null)
			{
				me.quest.removeRunningTask(value.task);
				me.quest.releaseTask(value.task);
			}
		}
		
		clearTaskCommpleteID();

		_d.runningDatas.clear();
		_d.completeTaskIDMap.clear();
	}

	public void resetCommunityTaskData(IntObjectMap<AchievementData> runningDatas)
	{
		// Old tasks are released, and completeTaskIDMap is emptied, before the given map replaces
		// runningDatas. initRunningDatas then registers the new tasks. The passed map itself is
		// stored, not a copy made here.
		clearTask();
		_d.runningDatas = runningDatas;
		initRunningDatas();
	}

	public void initRunningDatas()
	{
		// Stays true unless at least one non-null entry exists. In that case the method returns
		// before the first-time tracking below.
		bool isEmpty = true;
		foreach(var value in _d.runningDatas.getValues())
		{
			if(value != null)
			{
				me.quest.reMakeTask(value.task,QuestType.Community,value.id);
				me.quest.addRunningTask(value.task);
				isEmpty = false;
			}
		}
	
		if (isEmpty==true)
			return;
		
		// The saved counter acts as a once-only flag: community_task_get is logged the first time
		// tasks are received, then the counter is set to 1.
		if(HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.FIRST_COMMUNITY_TASKS_GET) == 0)
		{
			HGameC.playerSave.addStringValue(TriPeaks.Global.ConstData.FIRST_COMMUNITY_TASKS_GET,1);
			EventTracker.Instance().Add("community_id",hme.community.getHPartData().communityID).LogEvent("community_task_get");
		}
	}
	
	public SList<int> getTaskCompleteID()
	{
		return taskCompleteID;
	}
	
	public void clearTaskCommpleteID()
	{
		if(taskCompleteID != null && taskCompleteID.Count > 0)
		{
			taskCompleteID.clear();
		}
	}
	
	
	//活动数据
	public CommunityActivityPlayerBaseData GetActivityData(int funcId)
	{
		// Returns null before the activity has been opened, as onActivityOpen handles that case
		// for the team treasure entry.
		return _d.activityDataMap[funcId];
	}

	//多个宝箱的活动中,领取奖励后调用刷新
	public void UpdateActivityRewardSet(int funcId,int index)
	{
		// The cast expects the entry for funcId to be team treasure data created in
		// onActivityOpen.
		CommunityActivityPlayerTeamTreasureData teamTreasureData = (CommunityActivityPlayerTeamTreasureData) _d.activityDataMap[funcId];
		teamTreasureData.receiveSet.add(index);
		hme.dispatch(GameEventType.CommunityTeamTreasureStateCheck);
	}

	//领取活动单一积分奖励
	public void SingleScoreRewardRequest(int index)
	{
		// Only sends the request. The index is recorded when OnSingleScoreRewardResponse runs.
		ReceiveCommunityTeamTreasureScoreSingleRewardRequest.create(index).send();
	}
	
	public void OnSingleScoreRewardResponse(int index)
	{
		// Reads the entry stored under FunctionType.CommunityTeamTreasureId.
		CommunityActivityPlayerTeamTreasureData teamTreasureData = (CommunityActivityPlayerTeamTreasureData) _d.activityDataMap[FunctionType.CommunityTeamTreasureId];
		teamTreasureData.singleReceiveSet.add(index);
		hme.dispatch(GameEventType.CommunityTeamTreasureSingleReward, index);
	}

	public bool IsGetPointReward(int index)
	{
		CommunityActivityPlayerTeamTreasureData teamTreasureData = (CommunityActivityPlayerTeamTreasureData) _d.activityDataMap[FunctionType.CommunityTeamTreasureId];
		return teamTreasureData.singleReceiveSet.contains(index);
	}
	
	public void OnCommunityClick()
	{
		// Nothing is opened or logged unless checkOnline(true) passes.
		if(!hme.hsystem.checkOnline(true))
			return;
		
		if(hme.community.getHPartData().communityID > 0)
		{
			HGameUI.community.SetTabIndex(0).Open();
		}
		else
		{
			HGameUI.communityCreateJoin.Open();
		}
		
		// The same click is reported twice: once with the numeric id through LogEvent and once
		// with the id as text through LogEventThinkData.
		EventTracker.Instance().Add("community_id", hme.community.getHPartData().communityID)
			.LogEvent("communtiy_click");
		EventTracker.Instance().Add("community_id", hme.community.getHPartData().communityID.ToString())
			.LogEventThinkData("communtiy_click");
	}
}
