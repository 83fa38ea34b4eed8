/*
 * Manages friend-related player state: the profile of a player being visited, daily likes,
 * recommended contacts and the lifecycle of invite quests. Invite tasks are hooked into the quest
 * system in construct and rebuilt from runningDatas after data is read. taskRefresh then updates
 * their progress, CompleteInviteTask moves them into completeDatas, and onGetReward marks them as
 * claimed. The last two both recompute the invite red point. Each change dispatches a game event
 * so listeners can refresh.
 */
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

/// <summary>
/// 好友部件(玩家数据)
/// </summary>
public class HFriendPart:FriendPart
{
	/** 数据 */
	private HFriendPartData _d;
	/** 是否读取了全部邮件 */
	public bool readAllMail;
	public HPlayer hme;
	
	/** 正在访问的数据 */
	private SList<ContactData> _contactList = new SList<ContactData>();
	private int _cardFront = -1;
	private int _cardBack = -1;
	private ContactData _contactData;
	private IntObjectMap<BuildingData> _floorMap;
	private int _maxFloor;
	private SList<IntLongData> _achievementList;
	private int _likeTimes;
	private IntSet _completeSets;

	/// <summary>
	/// Stores the visited player's profile so later calls can read it. The card values default to
	/// -1 until this runs, and GetCompleteBuild returns null before the first call.
	/// </summary>
	public void setVisitData(ContactData contactData,int cardFront,int cardBack, int likeTimes,
		SList<IntLongData> achievementList, IntObjectMap<BuildingData> floorMap, int maxFloor, IntSet completeSets)
	{
		_contactData = contactData;
		_cardFront = cardFront;
		_cardBack = cardBack;
		_likeTimes = likeTimes;
		_achievementList = achievementList;
		_floorMap = floorMap;
		_maxFloor = maxFloor;
		_completeSets = completeSets;
	}

	public void onLoadFriendSceneOver()
	{
	}

	/** 设置数据 */
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer) player;
	}

	/** 设置数据 */
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(HFriendPartData)data;
	}

	/// <summary>
	/// Registers taskRefresh for Invite quests so that progress pushed by the quest system is
	/// written back into the matching runningDatas entry.
	/// </summary>
	public override void construct()
	{
		base.construct();

		//好友任务
		me.quest.registTaskRefreshFunc(QuestType.Invite,taskRefresh);
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	public override void init()
	{
		base.init();
	}

	public override void dispose()
	{
		base.dispose();
	}

	public override void afterReadData()
	{
		base.afterReadData();
		
		//任务
		AchievementData[] values=_d.runningDatas.getValues();
		// Each non-null running achievement has its task rebuilt as an Invite quest and re-added
		// to the quest system's running tasks, so progress survives a data reload. Null slots in
		// the value array are skipped.
		for(int i=values.Length-1;i>=0;--i)
		{
			AchievementData achievementData=values[i];
			if(achievementData!=null)
			{
				me.quest.reMakeTask(achievementData.task,QuestType.Invite,achievementData.id);
				me.quest.addRunningTask(achievementData.task);
			}
		}
	}

	public override void onReloadConfig()
	{
		base.onReloadConfig();
		
		// Running tasks keep config references, so they must reload them whenever the config is
		// reloaded.
		foreach(AchievementData v in _d.runningDatas)
		{
			v.task.reloadConfig();
		}
	}

	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);


	}

	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	public void onZoneDaily()
	{
		// Resets the set of players liked today, which lets each friend be liked again after the
		// daily boundary.
		_d.todayLikeSets.clear();
	}

	public void addLike(long playerID)
	{
		// The player is marked as liked locally before the request is sent, so the set already
		// shows the like while the server has not answered.
		_d.todayLikeSets.add(playerID);

		AddLikeForFriendRequest.create(playerID).send();
	}

	public override void onApplyAddFriendForG(ApplyAddFriendData data)
	{
		// A new friend application means there is unread mail again, so red point 25 is refreshed.
		this.readAllMail = false;
		GameC.redPoint.refreshOne(25);
	}

	/** 获取数据显示接口 */
	public HFriendPartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据 */
	protected override BaseData createPartData() {return new HFriendPartData();}

	//--逻辑数据--//

	public void onReGetPlayerRecommend(SList<RecommendContactData> list, long lastRecommendRefreshTime)
	{
		// The map is cleared and refilled, so recommendations missing from the new list disappear.
		// Entries with the same playerID keep only the last one in the list.
		_d.lastRecommendRefreshTime = lastRecommendRefreshTime;
		_d.recommendMap.clear();
		
		for(int i=0;i< list.length();i++)
		{
			RecommendContactData v = list.get(i);
			_d.recommendMap.put(v.playerID,v);
		}
		
		me.dispatch(GameEventType.FriendPartReGetPlayerRecommend);
	}

	public SList<ContactData> getContactPageList
	{
		get { return _contactList; }
		set { _contactList = value; }
	}

	/// <summary>
	/// 刷新好友部分推荐列表
	/// </summary>
	public void RefreshFriendInfo(ContactData contactData)
	{
		// Only players already in the recommendation map are updated. The entry is rebuilt from
		// the contact data, but its alreadyApply flag is carried over so a pending application is
		// not lost.
		if (_d.recommendMap.contains(contactData.playerID))
		{
			RecommendContactData newRecommendData = new RecommendContactData();
			newRecommendData.copy(contactData);
			newRecommendData.alreadyApply = _d.recommendMap.get(contactData.playerID).alreadyApply;
			_d.recommendMap.put(contactData.playerID, newRecommendData);
		}
	}



	#region 任务
	
	public IntSet GetCompleteBuild()
	{
		return _completeSets;
	}
	
	/// <summary>
	/// 完成邀请任务
	/// </summary>
	public void CompleteInviteTask(int id)
	{
		Debug.LogWarning("邀请任务完成 " + id);
		// Removes the task from running and records it as completed but unclaimed, stamped with
		// the current time. A second call for the same id overwrites the earlier completion
		// record.
		_d.runningDatas.remove(id);
		
		//放入已完成
		AchievementCompleteData ee=new AchievementCompleteData();
		ee.id=id;
		ee.hasGotReward=false;
		ee.time=me.getTimeMillis();
		_d.completeDatas.put(id,ee);
		hme.dispatch(GameEventType.FriendPartCompleteAchievement,id);

		CheckRedPoint();

	}
	
	/// <summary>
	/// 任务是否已经达成
	/// </summary>
	public bool isTaskComplete(int id)
	{
		// A task counts as complete once it has an entry in completeDatas, whether or not its
		// reward has been claimed.
		return _d.completeDatas.get(id)!=null;
	}
	
	/// <summary>
	/// 领取奖励
	/// </summary>
	public void onGetReward(int id)
	{
		AchievementCompleteData cc=_d.completeDatas.get(id);

		// A reward for an id that was never completed only logs a warning and changes nothing.
		if(cc==null)
		{
			me.warnLog("收到领取成就奖励时,找不到完成成就",id);
			return;
		}

		cc.hasGotReward=true;

		hme.dispatch(GameEventType.FriendPartGetAchievementReward,id);

		CheckRedPoint();

	}

	private void taskRefresh(TaskData data)
	{
		Debug.LogWarning($"邀请任务刷新 新的数量->{data.num} id->{data.id}");
		AchievementData achievementData=_d.runningDatas.get(data.mainID);
		// A refresh for a mainID with no running achievement reports an error and returns without
		// dispatching anything.
		if(achievementData==null)
		{
			Ctrl.throwError("不该找不到任务",data.id,data.mainID);
			return;
		}

		achievementData.task.num=data.num;

		hme.dispatch(GameEventType.FriendPartAchievementRefresh,achievementData.id);
	}

	/// <summary>
	/// Sets the invite red point when any completed, unclaimed task has an id below the next
	/// available task id. For example, with CheckNextTask returning 5, an unclaimed task 3 turns
	/// the flag on, while an unclaimed task 5 does not. Both paths refresh the Invite_Task red
	/// point after saving the flag.
	/// </summary>
	private void CheckRedPoint()
	{
		//当前正在进行中
		int curCanAchId = HGameC.playerUtil.CheckNextTask();
		//遍历已完成
		SList<AchievementCompleteData> ccl=_d.completeDatas.getValueList();
		for(int i=0;i<ccl.Count;i++)
		{
			var each = ccl[i];
			if (!each.hasGotReward && each.id < curCanAchId)
			{
				HGameC.playerSave.setBool(ConstData.HAS_NEW_INVITE_TASK,true);
				GameC.redPoint.refreshOne(RedPointType.Invite_Task);
				return;
			}
		}
		HGameC.playerSave.setBool(ConstData.HAS_NEW_INVITE_TASK,false);
		GameC.redPoint.refreshOne(RedPointType.Invite_Task);
	}
	
	#endregion
}
