/*
 * Keeps a player's building and room state in step with play: main building tasks and the step
 * each is on, branch tasks, building items and skins that are unlocked for good or for a limited
 * time, prosperity levels and their rewards, and the timed "harvest" gold claim. Nearly all state
 * lives in the BuildingPartData held in _d. Most actions change _d locally first and then queue a
 * matching record with GameC.offline.addOfflineWork; a few go straight to a server request
 * instead. Finishing a task puts visual actions on a FIFO queue that runs one action at a time. A
 * CloseRefreshLonging action then starts a StepTool chain that reads _curRewardId and _curTaskId,
 * which the completion code sets earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.GamePlus.utils;
using Hotfix;
using UnityEngine;
using Game.src.game.logUtils;
using AdRewardType = Game.src.game.logUtils.GAdsSupUtils.AdRewardType;
using GamePlus.manager;
using GamePlus;
using GamePlus.Analysis;
using GamePlus.bean;
using GamePlus.utils;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// Player part behind the building, room and prosperity features; hme is the same player as me,
/// cast to HPlayer in setMe.
/// </summary>
public class BuildingPart:PlayerBasePart
{
	/** 角色数据类 */
	public GPlayer gme;

	/// <summary>
	/// Persistent part data, assigned in setData; every method that reads _d needs setData to have
	/// run first.
	/// </summary>
	private BuildingPartData _d;

	/** 角色数据类 */
	public HPlayer hme;

	/// <summary>
	/// Timeout handle that dispose clears only when it is positive, so -1 means no timeout is
	/// pending.
	/// </summary>
	private int delayTag = -1;

	/// <summary>
	/// FIFO of pending task actions: addBuildingTaskActio appends to it and tryExcuteNextTask takes
	/// from the front.
	/// </summary>
	private ShineEngine.SList<BuildingTaskActionData> _taskActionDataList = new ShineEngine.SList<BuildingTaskActionData>();

	/// <summary>
	/// True while one queued action is in flight; tryExcuteNextTask starts nothing else until
	/// completeOneBuildingTaskActionRunning clears it.
	/// </summary>
	private bool _buildingTaskActionRunning = false;

	//任务奖励id
	private int _curRewardId = -1;

	/// <summary>
	/// Set when a main task step completes; CheckStageReward reads it and CheckRoomComplete resets
	/// it to -1, so those two steps must run in that order.
	/// </summary>
	private int _curTaskId = -1;

	private bool isWishTask = false;

	private bool isLastTask = false;

	/// <summary>
	/// Item ids unlocked since the last clearUnlockCache call; getUnlockCache answers from this
	/// set, not from the saved unlock set.
	/// </summary>
	private ShineEngine.IntSet _unlockCache = new ShineEngine.IntSet();

	/// <summary>
	/// Written by postCompleteBranchTask with the branch id as key and the finished step index as
	/// value, so listeners can read which step just ended.
	/// </summary>
	public ShineEngine.DIntData branchCompleteData = new ShineEngine.DIntData();

	private int lastTaskId = -1;

	private int currBranchId;

	/// <summary>
	/// True while a room unlock waits for the closeRefreshLonging event; it also stops UnLockRoom
	/// from adding the listener a second time.
	/// </summary>
	private bool IsProsperityLvUp;

	/// <summary>
	/// Handle returned by addListener, needed to remove the same listener in UnLockRoomAfterTask.
	/// </summary>
	private int ListenIndex;

	private bool bIsFinishedTask;

	/// <summary>
	/// End time of the harvest cooldown in milliseconds; onSecond fires HarvestChange once the
	/// clock passes it and sets it back to 0, which means nothing is pending.
	/// </summary>
	private long _receiveTime;
	
	/// <summary>
	/// Skin refresh payloads held back when OnRefreshBuildingItemSKin is called with changeLater;
	/// PlayBuildingItemChangeAnim sends them and then drops the list.
	/// </summary>
	public SList<object[]> cacheGiftPackage;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// The cast throws unless the player is an HPlayer, and hme is used everywhere in this
		// class.
		hme = (HPlayer) player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		this._d = (BuildingPartData) data;
	}

	public BuildingPartData getGPartData()
	{
		return _d;
	}

	public override void construct()
	{

	}
	
	protected override void beforeMakeData()
	{

	}

	public override void init()
	{

	}

	public override void dispose()
	{
		// Cancels the pending timeout, if any, so its callback cannot run after the part is
		// disposed.
		if (delayTag > 0)
			TimeDriver.instance.clearTimeOut(delayTag);
	}

	public override void onNewCreate()
	{
		base.onNewCreate();
		// A new player holds the tasks open from the start (those with no pre tasks), as the server creates it.
		foreach (GBuildingTaskConfig config in GBuildingTaskConfig.getGDic().getValueArr())
		{
			if (config.preTaskIDs.Length == 0)
			{
				_d.acceptTasks.put(config.id, 0);
			}
		}
	}

	public override void afterReadData()
	{

	}

	public override void afterReadDataSecond()
	{
		base.afterReadDataSecond();
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);
		// Expiry of limited-time items is handled only once the scene controller has finished
		// init, because switching a skin refreshes scene objects.
		if (BuildNewControl.Instance.HasInit)
		{
			_d.itemLimitTimeDic.forEach((k, v) =>
			{
				GBuildingItemConfig config = GBuildingItemConfig.getG(k);
				if (config != null)
				{
					// The stored end time has passed, so item k is revoked. If k is the item now
					// shown in its group, the group switches to the first item, in group config
					// order, that is still in unlockItemSets and has a config. Then k leaves
					// unlockItemSets. The time entry itself stays in itemLimitTimeDic.
					if (v <= me.getTimeMillis())
					{
						BuildingData buildingData;
						if ((buildingData = _d.buildingMap.get(config.roomId)) != null)
						{
							if (buildingData.buildingGroupMap.get(config.itemIndex) == k)
							{
								var gg = GBuildingItemGroupConfig.getG(config.roomId, config.itemIndex);
								for (int i = 0; i < gg.buildingItemIDs.Length; i++)
								{
									if (_d.unlockItemSets.contains(gg.buildingItemIDs[i]))
									{
										var g = GBuildingItemConfig.getG(gg.buildingItemIDs[i]);
										if (g != null)
										{
											changeBuildingItemSkinForOffLine(g.roomId, g.itemIndex, g.id, true);
											break;
										}
									}
								}
							}
							if (_d.unlockItemSets.contains(k))
								_d.unlockItemSets.remove(k);
						}
					}
				}
			});
		}

		// Sends the cooldown-over notice armed by StartHarvestCoolDown exactly once, then resets
		// the timer to 0.
		if (_receiveTime != 0 && me.getTimeMillis() >= _receiveTime)
		{
			me.dispatch(GameEventType.HarvestChange);
			GameC.redPoint.refreshOne(63);
			_receiveTime = 0;
		}
	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{

	}

	/// <summary>
	/// Creating a building is idempotent, so callers such as initBuilding may call this blindly. A
	/// new building becomes curBuildID and gets its garbage set from the main config. It also joins
	/// the set of rooms with an unbuilt red point, which is created on first use.
	/// </summary>
	public void onCreateNewBuilding(int buildingID)
	{
		if (_d.buildingMap.contains(buildingID))
		{
			return;
		}

		BuildingData data=new BuildingData();

		_d.curBuildID = buildingID;
		_d.buildingMap.put(buildingID,data);

		data.buildID=buildingID;

		GBuildingMainConfig tgg=GBuildingMainConfig.getG(buildingID);
		
		for(int i=0;i<tgg.garbageIDs.Length;++i)
		{
			data.garbageSets.add(tgg.garbageIDs[i]);
		}
		
		this.hme.hrole.refreshUnlockRoleSkin();

		// Queued rather than dispatched now, so the adventure refresh runs after any action
		// already waiting in the queue.
		addBuildingTaskActio((int) TaskActionType.refreshAdventureOpen);
        isLastTask = true;
		HGameC.playerSave.setBool(SaveEnumData.kStcAdCampaignWatchedAd6H, false);
		
		Singleton<BuildNewControl>.Instance.UnLockRoomById(buildingID);
		
		hme.dispatch(GameEventType.createBuildingComplete);
		
		hme.hrole.refreshUnlockRoleSkin();

		if (_d.unbuildingRedPointIDs != null)
		{
			_d.unbuildingRedPointIDs.add(buildingID);
		}
		else
		{
			_d.unbuildingRedPointIDs = new IntSet();
			_d.unbuildingRedPointIDs.add(buildingID);
		}
		GameC.redPoint.refreshOne(28);
	}

	public void onRemoveBuildingGarbage(int buildingID, IntSet removeGarbageSets)
	{
		// initBuilding creates the building if it is missing, so a garbage removal for an unknown
		// room first fills in that room's default garbage and then removes from it.
		BuildingData data = initBuilding(buildingID);

		removeGarbageSets.forEach(k =>
		{
			data.garbageSets.remove(k);
		});

		hme.dispatch(GameEventType.buildingRemoveGarbage, removeGarbageSets);
	}

	/// <summary>
	/// On the first unlock the id goes into both the session cache and the saved set, feeds suit
	/// income and raises unlockItemSkin. If the item is already owned and this grant is permanent
	/// (limitTime 0), its expiry entry is dropped so onSecond can no longer revoke it. diyCollect
	/// is told in both cases.
	/// </summary>
	public void onUnlockBuildingItem(int id, int limitTime)
	{
		if (!_d.unlockItemSets.contains(id))
		{
			_unlockCache.add(id);
			_d.unlockItemSets.add(id);
			if (hme.buildingItemSuitIncome != null)
			{
				hme.buildingItemSuitIncome.SetCollectItem(id);
			}
			hme.dispatch(GameEventType.unlockItemSkin, id);
		}
		else if (limitTime == 0 && _d.itemLimitTimeDic.contains(id))
		{
			_d.itemLimitTimeDic.remove(id);
		}
		hme.diyCollect.AddItem(770, id);
	}

	public bool hasBuildItem(int id)
	{
		return _d.unlockItemSets.contains(id);
	}

	public bool getUnlockCache(int id)
	{
		return _unlockCache.contains(id);
	}

	public void clearUnlockCache()
	{
		_unlockCache.clear();
	}

	/// <summary>
	/// Each id is saved at step 0 and may unlock its NPCs. Then every fun event whose pre-unlock
	/// check passes is scanned. An event is announced when one of its build-task conditions names
	/// any task now in acceptTasks, not only the ones just added.
	/// </summary>
	public void onAcceptBuildingTask(IntList taskIds)
	{
		int taskId;
		for (int i = 0; i < taskIds.Count; i++)
		{
			taskId = taskIds[i];
			_d.acceptTasks.put(taskId, 0);
			hme.npcInteractive.UnlockNpc(taskId);
			hme.npcBranch.checkUnlockNpc();
		}

		hme.dispatch(GameEventType.BuildingTaskComplete);
		GameC.redPoint.refreshOne(14);

		SList<GFunEventItemConfig> list = GFunEventItemConfig.getGDic().getValueList();
		for (int i = 0; i < list.Count; i++)
		{
			if (hme.funEventGroup.CheckPreUnlockArgs(list[i].id))
			{
				for (int j = 0; j < list[i].unlockArgs.Length; j++)
				{
					var arg = list[i].unlockArgs[j];
					if (arg[0] == FunctionOpenConditionType.BUILD_TASK_CONDITION &&
					    _d.acceptTasks.contains(arg[1]))
					{
						me.dispatch(GameEventType.OnFunGroupUnlocked, list[i].functionArgs[0]);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// True if the clover balance covers any remaining step of any accepted task. The scan starts
	/// at each task's current step. Example: costStar [5,10,20], step 1, 12 clover → step 1 costs
	/// 10, so true. The return only leaves the lambda, but res stays true.
	/// </summary>
	public bool buildingTaskAvaliable()
	{
		bool res = false;
		_d.acceptTasks.forEach((taskId, taskIndex) =>
		{
			GBuildingTaskConfig tgg;
			if ((tgg = GBuildingTaskConfig.getG(taskId)) != null)
			{
				for (int i = taskIndex; i < tgg.costStar.Length; i++)
				{
					if (tgg.costStar.Length > i)
					{
						if (hme.role.getCurrency(CurrencyType.clover) >= tgg.costStar[i])
						{
							res = true;
							return;
						}
					}
				}
			}
		});
		return res;
	}

	/// <summary>
	/// taskIndex here is the progress after the step (old step + 1), so taskIndex - 1 is the step
	/// just finished. The loops below run at most once, for that step.
	/// </summary>
	public void onCompleteBuildingTask(int taskId, int taskIndex)
	{
		
		GBuildingTaskConfig gg = GBuildingTaskConfig.getG(taskId);
		string sId = string.Format("room_{0}", gg.buildingID2s[0]);
		long value = (1000 + gg.buildingID2s[0]);
		FbEventLog.Instance.Log_fb_event(FbEventLog.Story_dig, sId, string.Format("{0}", value));
		
		//统计
		int acceptTaskIndex = _d.acceptTasks.get(taskId);
		int cur_clover_num = 10;
		int task_levelup_consume_num = (acceptTaskIndex < gg.costStar.Length) ? gg.costStar[acceptTaskIndex] : 0;
		long remain_currency = hme.role.getCurrency(cur_clover_num);
		EventTracker.Instance().Add("Id", gg.id + "").Add("levelup_consume", cur_clover_num + "," + task_levelup_consume_num).Add("remain_currency", remain_currency + "").LogEvent("finish_build_task");

		//该段两个操作需确保成对出现
		_d.acceptTasks.put(taskId,taskIndex);	//父任务根据完成的子任务id推进
		HGameC.playerSave.setString(ConstData.MAIN_TASK_ID, taskId + "");
		HGameC.playerSave.addStringValue("main_task_finish_num", 1);

		// First pass: only completeActions whose first value is 5 are queued, so they run before
		// the post-task action queued next. The second pass further down queues the rest
		// afterwards.
		for (int i = taskIndex - 1; i >= 0 && i < taskIndex && i < gg.completeActions.Length; i++)
		{
			for (int j = 0; j < gg.completeActions[i].Length; j++)
			{
				if (gg.completeActions[i][j].Length >= 2 &&
				    gg.completeActions[i][j][0] == 5)
				{
					addBuildingTaskActio(gg.completeActions[i][j]);
				}
			}
		}

		
		// postTaskActionId is indexed by the finished step. With no entry for that step, nothing
		// is queued and the outer UI count is rechecked at once.
		int rewardID = taskIndex - 1;
		if (rewardID < gg.postTaskActionId.Length)
		{
			int id = gg.postTaskActionId[rewardID];
			addBuildingTaskActio(15, id);//播放此次任务完成后的动画
		}
		else
		{
			HGameUI.gameOuter.CheckUICount();
		}


		if (taskIndex >= gg.costStar.Length) //整个任务都完成了，放入完成id中
		{
			HGameC.playerSave.setInt(ConstData.lastFinishMainTask, taskId);
			
			_d.acceptTasks.remove(taskId);
			_d.completeSets.add(taskId);

            GameC.redPoint.refreshOne(RedPointType.RedPointBuildPad);
            GameC.redPoint.refreshOne(RedPointType.HomeTaskBuildRedPoint);
            HGameC.redPoint.refreshOne(RedPointConstType.BuildConstructNewBuild);
		}

		for (int i = taskIndex - 1; i >= 0 && i < taskIndex && i < gg.completeActions.Length; i++)
		{
			for (int j = 0; j < gg.completeActions[i].Length; j++)
			{
				if (gg.completeActions[i][j].Length < 2 || gg.completeActions[i][j][0] != 5)
				{
					addBuildingTaskActio(gg.completeActions[i][j]);
				}
			}
		}

		hme.dispatch(GameEventType.BuildingTaskComplete);
		// Queued last, after all other completion actions, with the task id as its only argument.
		addBuildingTaskActio(14, taskId);
		
		Singleton<CharaterControl>.Instance.RefreshBuildTaskInitData(taskId, taskIndex);
		
		GameC.redPoint.refreshOne(14);
		hme.hrole.delayRefreshCoin.reStart();
		FbEventLog.Instance.Log_fb_finish_tutorial(taskId);

	}

	/// <summary>
	/// Skips the outer UI check when the next queued action is RefreshLonging, since that action
	/// hides all UI straight away.
	/// </summary>
	private void CheckOpenTask()
	{
		if (_taskActionDataList.Count > 0 && _taskActionDataList[0].type == (int) TaskActionType.RefreshLonging)
		{
			return;
		}

		HGameUI.gameOuter.CheckUICount();
	}

	public void OnRefreshBuildingItemSKin(int buildID,int group,int item, bool changeLater=false, bool lockCamera = true)
	{
		BuildingData dat=initBuilding(buildID);

		// True when the group had no item before, so the listener can tell a first placement from
		// a skin change.
		bool fCR = !dat.buildingGroupMap.contains(group);
		
		dat.buildingGroupMap.put(group,item);

		// Payload layout read by RefreshBuildingItemSkin listeners: [building id, group id,
		// first-placement flag, lock camera].
		var dat1 = new object[] {buildID, group, fCR, lockCamera};
		
		if (changeLater) 
		{
			if (cacheGiftPackage == null) cacheGiftPackage = new SList<object[]>();
			cacheGiftPackage.add(dat1);
		}
		else hme.dispatch(GameEventType.RefreshBuildingItemSkin, dat1);
	}

	/// <summary>
	/// Scene-side unlock. The group mapping is saved first. A different item already shown in the
	/// group is destroyed, then the new entity is reused or created and loaded. The callback gets
	/// null if no entity could be made, or the entity once its asset has loaded.
	/// </summary>
	public void OnUnlockBuildingItem(int roomId, int groupId, int buildId, Action<BuildItemEntity> callback)
	{
        BuildingData dat = initBuilding(roomId);
        dat.buildingGroupMap.put(groupId, buildId);
        RoomEntity rE = BuildNewControl.Instance.GetRoomEntityById(roomId);
        var oldGroupBuildItem = BuildNewControl.Instance.GetBuildEntityByGroupAndRoomId(roomId, groupId);
        if (oldGroupBuildItem != null && oldGroupBuildItem.itemID != buildId)
        {
            rE.RemoveItemEntity(oldGroupBuildItem.itemID);
            oldGroupBuildItem.Destroy();
        }
        BuildItemEntity be = rE.GetBuildItemEntityById(buildId) ?? rE.CreateBuildItem(buildId);
        if (be == null)
        {
	        callback?.Invoke(null);
	        return;
        }
        
        // Once the asset is ready, the entity is registered and shown. Then any oldBuildItem
        // entity that this group or its related groups replace is removed and destroyed.
        be.assetLoadComplete = () =>
        {
            rE.AddItemEntity(buildId, be);
            be.Visible = true;

            //移除换下该组建的道具
            var buildGroup = GBuildingItemGroupConfig.getG(roomId, groupId);
            if (buildGroup.oldBuildItem > 0)
            {
                BuildItemEntity buildEntity = rE.GetBuildItemEntityById(buildGroup.oldBuildItem);
                if (buildEntity != null)
                {
                    rE.RemoveItemEntity(buildGroup.oldBuildItem);
                    buildEntity.Destroy();
                }
            }

            //处理关联组里旧的道具
            foreach (var item in buildGroup.relationIDs)
            {
                var g = GBuildingItemGroupConfig.getG(roomId, item);
                if (g.oldBuildItem > 0)
                {
                    BuildItemEntity buildEntity = rE.GetBuildItemEntityById(g.oldBuildItem);
                    if (buildEntity != null)
                    {
                        rE.RemoveItemEntity(g.oldBuildItem);
                        buildEntity.Destroy();
                    }
                }
            }
            
            callback?.Invoke(be);
        };
        // The handler clears itself after its first run, so the create animation plays only once
        // even if the spine load event fires again.
        be.spineLoadComplete += () =>
        {
            Singleton<BuildAnimControl>.Instance.Play(be.gameObject, be.buildingItemConfig.createAnimId);
            be.spineLoadComplete = null;
        };
        be.LoadAsset();
	}
	
	/// <summary>
	/// Sends the deferred skin payloads in the order they were cached, then drops the list so the
	/// next deferred change starts a new one.
	/// </summary>
	public void PlayBuildingItemChangeAnim()
	{
		if (cacheGiftPackage != null)
		{
			foreach (var t in cacheGiftPackage)
			{
				if (t != null) hme.dispatch(GameEventType.RefreshBuildingItemSkin, t);
			}

			cacheGiftPackage.clear();
		}
		
		cacheGiftPackage = null;
	}

	public void PlayBeatBossBuildingItemAni()
	{
	}
	
    public BuildingPartData getHPartData() { return _d; }
	protected override BaseData createPartData()
	{
		return new BuildingPartData();
	}



	public bool IsGroupUnLock(int roomId, int groupId)
	{
		BuildingData dat = _d.buildingMap.get(roomId);
		if (dat == null)
		{
			return false;
		}
		return dat.buildingGroupMap.contains(groupId);
	}

	//返回此物品是否已经建造,同GameData.isAlreadyBuild
	public bool isAlreadyBuild(int id)
	{
		return (getFloorByBuildingID(id) != -1);
	}

	//根据物品id查询其通过在哪个楼层创建
	public int getFloorByBuildingID(int id)
	{
		if (id == -1)
		{
			return -1;
		}
		for (int i = 1; i <= _d.buildingMap.size(); ++i)
		{
			BuildingData data = _d.buildingMap.get(i);
			if (data != null && data.buildID == id)
			{
				return i;
			}
		}
		return -1;
	}

	public bool isBuildOneBuilding(int id)
	{
		foreach (BuildingData d in _d.buildingMap.getValues())
		{
			if (d != null && d.buildID == id)
			{
				return true;
			}
		}
		return false;
	}

	/// 执行下一个建筑任务
	private void tryExcuteNextTask()
	{
		if (_buildingTaskActionRunning)
			return;
		if (_taskActionDataList.length() == 0)
		{
			isWishTask = false;
			isLastTask = false;
			return;
		}

		_buildingTaskActionRunning = true;
		BuildingTaskActionData taskActionData = _taskActionDataList.shift();
		switch (taskActionData.type)
		{
			// args[0] is the wait in milliseconds; touch and UI stay off for that time and touch
			// is turned back on in the same callback.
			case (int)TaskActionType.Wait:
				int taskActionWaitTime = taskActionData.args[0];
				GGameC.touch.SetBuildingAndUITouchEnableTwo(false);
				HGameUI.gameOuter.HideAllUI();
				TimeDriver.instance.setTimeOut(() =>
				{
					completeOneBuildingTaskActionRunning();
					GGameC.touch.SetBuildingAndUITouchEnableTwo(true);
				}, taskActionWaitTime);
				break;
			case (int)TaskActionType.NoviceTipsCut:
				// Outside scene 3 the dialog must close before the queue moves on; in scene 3 the
				// dialog is skipped and the queue moves on at once.
				if (!HGameC.scene.isSceneID(3))
				{
					HGameUI.novice.showDialog(taskActionData.args[0], () =>
					{
						CheckOpenTask();
						completeOneBuildingTaskActionRunning();
					}, null, true, true, true);
				}
				else
				{
					CheckOpenTask();
					completeOneBuildingTaskActionRunning();
				}
				break;
			case (int) TaskActionType.RefreshLonging:
				HGameUI.gameOuter.SetWaitStage(true);
				HGameUI.gameOuter.HideAllUI();
				HGameUI.gameOuter.isOpenOutCot = true;
				completeOneBuildingTaskActionRunning();
				break;
			case (int) TaskActionType.refreshAdventureOpen:
				HGameC.player.dispatch(GameEventType.refreshAdventureOpen);
				completeOneBuildingTaskActionRunning();
				break;
			// Ends the task presentation. Releasing the queue runs before the event dispatch, so a
			// queued follow-up action can start first. PlayCompleteStep then starts the reward and
			// room-complete chain.
			case (int) TaskActionType.CloseRefreshLonging:
                Singleton<BuildingTaskActionController>.Instance.isInTask = false;
                Singleton<CharaterControl>.Instance.RefreshCharaterAIRoomId();
                Singleton<CharaterControlProxy>.Instance.EndDialog();
                Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                HGameUI.gameOuter.SetWaitStage(false);
                completeOneBuildingTaskActionRunning();
                
                HGameC.player.dispatch(GameEventType.closeRefreshLonging);
                PlayCompleteStep();
                
                break;
			// Deferred through the scene switch queue. The story action starts only when that same
			// action is not already running and the reward popup is hidden.
			case (int) TaskActionType.StoryCut:
				int taskActionId = taskActionData.args[0];
				this.hme.hscene.addSwitchAction(() =>
				{
					Singleton<BuildingTaskActionController>.Instance.Excute(taskActionId, (id) =>
					{
						completeOneBuildingTaskActionRunning();
					}, false, true);
				}, () => !Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(taskActionId) && !HGameUI.awesomeItem.isShow);
				break;
			// Holds the queue for the clear animation length of the item's group; without one the
			// queue moves on at once.
			case (int)TaskActionType.RemoveBuildClear:
				int buildId = taskActionData.args[0];
				int animTime = GetBuildingClearAnimTime(buildId);
				if (animTime > 0)
				{
					TimeDriver.instance.setTimeOut(() =>
					{
						completeOneBuildingTaskActionRunning();
					}, animTime);
				}
				else
				{
					completeOneBuildingTaskActionRunning();
				}
				break;
			// Types without a case need no presentation and release the queue at once.
			default:
				completeOneBuildingTaskActionRunning();
				break;
		}
	}

	/// <summary>
	/// Follows item → group → clear animation config and returns 0 when any link is missing or the
	/// group's clearAnimType is 0 or below.
	/// </summary>
	private int GetBuildingClearAnimTime(int buildId)
	{
		GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);
		if (itemConfig == null)
		{
			return 0;
		}

		GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(itemConfig.roomId, itemConfig.itemIndex);
		if (groupConfig == null)
		{
			return 0;
		}

		if (groupConfig.clearAnimType <= 0)
		{
			return 0;
		}

		GBuildingClearAnimConfig clearAnimConfig = GBuildingClearAnimConfig.getG(groupConfig.clearAnimType);
		if (clearAnimConfig == null)
		{
			return 0;
		}

		return clearAnimConfig.animTime;
	}

	/// <summary>
	/// The first value is the action type and the rest become its args. Example: (15, 301) queues
	/// type 15 with args [301], while a single value leaves args null. Adding an action also tries
	/// to run the queue.
	/// </summary>
	private void addBuildingTaskActio(params int[] args)
	{
		int[] tempArgs = null;
		if (args.Length > 1)
		{
			tempArgs = new int[args.Length - 1];
			for (int i = 1; i < args.Length; i++)
			{
				tempArgs[i - 1] = args[i];
			}
		}
		

		BuildingTaskActionData data=new BuildingTaskActionData();
		data.type = args[0];
		data.args = tempArgs;
		_taskActionDataList.add(data);
		tryExcuteNextTask();
	}

	private void addBuildingTaskActio(int type, int[] args)
	{
		BuildingTaskActionData data = new BuildingTaskActionData();
		data.type = type;
		data.args = args;
		_taskActionDataList.add(data);
		tryExcuteNextTask();
	}

	//完成一个建筑任务
	public void completeOneBuildingTaskActionRunning()
	{
		_buildingTaskActionRunning = false;
		tryExcuteNextTask();
	}

	public bool taskIsComplete(int taskID)
	{
		return _d.completeSets.contains(taskID);
	}

	/// <summary>
	/// With forceOffLine (the default) the task completes locally and is queued as offline work. On
	/// failure the task flag and wait stage are cleared so input is not left locked. With
	/// forceOffLine false only a server request is sent.
	/// </summary>
	public void executeCompleteBuildTask(int id, int args, bool forceOffLine = true)
	{
		lastTaskId = id;
		if (forceOffLine)
		{
			if (completeBuildTaskForOffLine(id, args))
			{
				CompleteBuildTaskCWData cd = new CompleteBuildTaskCWData();
				cd.id = id;
				cd.args = args;
				GameC.offline.addOfflineWork(cd);
                GameC.redPoint.refreshOne(RedPointType.TaskBuildGuide);
				HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.STORY_ID);
				HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.STORY_DAYS);
				HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.MAIN_ROOM_ID);
				HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.MAIN_ROOM_NUM);
				
			}
			else
			{
				Singleton<BuildingTaskActionController>.Instance.isInTask = false;
				HGameUI.gameOuter.SetWaitStage(false);
			}
		}
		else
		{
			CompleteBuildingTaskRequest.create(id, args).send();
		}
	}

	//创建或获取建筑
	private BuildingData initBuilding(int buildingID)
	{
		if (_d.buildingMap.contains(buildingID))
		{
			return _d.buildingMap.get(buildingID);
		}
		onCreateNewBuilding(buildingID);
		return _d.buildingMap.get(buildingID);
	}

	/// <summary>
	/// args is the chosen item id and must be a member of the step's item group when the step
	/// unlocks one. Every check that can fail runs before any gold or clover is spent, so a false
	/// return leaves _d unchanged.
	/// </summary>
	private bool completeBuildTaskForOffLine(int id, int args)
	{
		//判断
		if (!_d.acceptTasks.contains(id))
		{
			me.warnLog("任务列表不包含此任务", id);
			return false;
		}

		GBuildingTaskConfig gg = GBuildingTaskConfig.getG(id);
		if (gg == null)
		{
			me.warnLog("此任务配置不存在", id);
			return false;
		}

		int taskIndex = _d.acceptTasks.get(id);

		//星星是否足够
		if (!me.role.hasCurrency(CurrencyType.clover, gg.costStar[taskIndex]))
		{
			me.warnLog("完成城建任务时，星星不足", id);
			return false;
		}

		if (_d.curProsperityLv < gg.unLockProsperity)
		{
			me.warnLog("繁荣度等级不够", id);
			return false;
		}

		long oldGold = me.role.getCurrency(CurrencyType.gold);
		float oldGoldValue = HGameC.playerUtil.GetGoldValue(oldGold);
		//星星
		long oldCurrency = me.role.getCurrency(CurrencyType.clover);

		//任务对应的物品组
		int itemGroupId = -1;
		//解锁物品
		if (taskIndex < gg.unlockItemGroupID.Length)
		{
			itemGroupId = gg.unlockItemGroupID[taskIndex];
			GBuildingItemGroupConfig gItemGroup =
				GBuildingItemGroupConfig.getG(gg.buildingID2s[taskIndex], itemGroupId);
			if (gItemGroup == null)
			{
				me.warnLog("没有此物品组");
				return false;
			}

			//判断是否选择物品id了
			if (args == -1)
			{
				me.warnLog("selectItemID必须有值");
				return false;
			}

			//判断选的物品是否合法
			bool hasSelectID = false;
			for (int i = 0; i < gItemGroup.buildingItemIDs.Length; i++)
			{
				if (gItemGroup.buildingItemIDs[i] == args)
				{
					hasSelectID = true;
					break;
				}
			}

			//传递的物品id不是本组内的，传错了
			if (!hasSelectID)
			{
				me.warnLog("物品组里找不到此物品");
				return false;
			}

			// An item not yet owned costs its own taskCost plus the taskCost of the item at the
			// same index in each related group. Example: chosen item at index 2 costs 30 and the
			// related group's index-2 item costs 20 → 50 gold. Ad-unlocked items skip the gold
			// charge.
			if (!_d.unlockItemSets.contains(args))
			{
				string buyType = "free";
				int numChange = 0;
				float valuceChange = 0;

				//计算扣钱的问题
				int addPrice = GBuildingItemConfig.getG(args).taskCost;
				//先找到是不是在一号楼中，是否要加入其他
				int idxOf = -1;
				for (int i = 0; i < gItemGroup.buildingItemIDs.Length; i++)
				{
					if (gItemGroup.buildingItemIDs[i] == args)
					{
						idxOf = i;
						break;
					}
				}

				if (idxOf != -1)
				{
					for (int i = 0; i < gItemGroup.relationIDs.Length; i++)
					{
						GBuildingItemGroupConfig gGroup =
							GBuildingItemGroupConfig.getG(gg.buildingID2s[taskIndex], gItemGroup.relationIDs[i]);
						if (idxOf < gGroup.buildingItemIDs.Length)
						{
							GBuildingItemConfig gItem1 = GBuildingItemConfig.getG(gGroup.buildingItemIDs[idxOf]);
							addPrice += gItem1.taskCost;
						}
					}
				}
				
				
				//截胡，如果是视频解锁，这里就直接跳过了，不需要进行处理
				if (isVideo(GBuildingItemConfig.getG(args)))
				{
					buyType = "ad";
				}
				else
				{
					if (addPrice > 0)
					{
						if (!me.role.hasCurrency(CurrencyType.gold, addPrice))
						{
							me.warnLog("完成城建任务时，金币不足");
							return false;
						}

						me.role.costCurrency(CurrencyType.gold, addPrice, CurrencyChangeType.buildStarTask);
						buyType = "gold";
						numChange = addPrice;
						valuceChange = HGameC.playerUtil.GetGoldValue(addPrice);
						
					}
				}
				
				EventTracker.Instance().Add("room_id", gg.buildingID2s[taskIndex])
					.Add("room_group_id", itemGroupId)
					.Add("room_item_id", args)
					.Add("is_first_buy", 1)
					.Add("first_clover_change", gg.costStar[taskIndex])
					.Add("buy_type", buyType)
					.Add("num_change", numChange)
					.Add("value_change", valuceChange)
					.Add("remain_gold_num_before", oldGold)
					.Add("remain_gold_value_before", oldGoldValue)
					.LogEventThinkData("buy_build_skin");
			}
			
			// The chosen item becomes the group's shown skin right away and is then unlocked;
			// unlockBuildingItem does the owned-or-new bookkeeping.
			OnRefreshBuildingItemSKin(gg.buildingID2s[taskIndex], itemGroupId, args, false);
			
			unlockBuildingItem(args, false);
		}

        // Saved for CheckStageReward and CheckRoomComplete, which run later in the completion step
        // chain.
        _curTaskId = id;
		me.quest.taskEvent(QuestType.BUILD_TASK_COMPLETE);
		int subCost = (taskIndex < gg.costStar.Length) ? gg.costStar[taskIndex] : 0;
		me.role.costCurrency(CurrencyType.clover, subCost, CurrencyChangeType.buildStarTask);
		hme.hrole.delayRefreshStar.setOver();  
		if (subCost > 0)
		{
			hme.hrole.CloverCostLog("building_task",subCost, ((Player)hme).role.getCurrency(CurrencyType.clover));
		}

		// process is the new step. Example: costStar [3,4] at step 1 → process 2, so the task
		// leaves acceptTasks and joins completeSets.
		int process = taskIndex + 1;
		if (process >= gg.costStar.Length) //整个任务都完成了，放入完成id中
		{
			_d.acceptTasks.remove(id);
			_d.completeSets.add(id);
			Ctrl.localLog("完成任务id:" + gg.id);
			
			hme.friendMoments.checkComplete();

			checkBranchTask();

            hme.hrole.pushNotifyCheck();
            me.func.checkFunctionsForCondition(FunctionCondition.BUILD_TASK);
        }
		else
		{
			//该段两个操作需确保成对出现
			_d.acceptTasks.put(id, process);
		}


		//判断当前任务是否发送完成奖励
		if (taskIndex < gg.giftRewards.Length)
		{ 
			// Saved so FlyCurrency can animate this step's reward later in the completion chain.
			_curRewardId = gg.giftRewards[taskIndex];
			me.bag.addReward(_curRewardId, BagTypeData.MoneyFromBuilding);
		}
		
		// Gets process, not taskIndex, and queues the completion actions of the finished step.
		onCompleteBuildingTask(id, process);


		// Unlike the queued actions, these completeActions are carried out at once, against the
		// room the step belongs to.
		if (taskIndex >= 0 && taskIndex < gg.completeActions.Length && gg.buildingID2s.Length != 0 &&
		    taskIndex < gg.buildingID2s.Length)
		{
			foreach (var args2 in gg.completeActions[taskIndex])
			{
				doOneTaskCompleteAction(gg.buildingID2s[taskIndex], args2);
			}
		}

		// Run after completeSets is updated, so tasks whose pre tasks just finished are accepted
		// now.
		refreshTaskIDs();

		hme.buildItemPreSale.checkJoinActivity();
		
		// 跑酷统计
		AddBuildTaskRecord(0, 1);
		EventTracker.Instance().Add("building_task_id", id)
			.Add("room_id", gg.buildingID2s[taskIndex])
			.Add("room_group_id", itemGroupId)
			.Add("room_item_id", args)
			.Add("clover_change", subCost)
			.Add("remain_clover_num_before", oldCurrency)
			.LogEventThinkData("finish_build_task");
		return true;
	}
	
	#region 批量完成建筑任务

	/// <summary>
	/// tasks holds (task id, step index) pairs. An empty list succeeds with buildIds left null. On
	/// success one offline record per task is queued, carrying the item chosen for it or -1.
	/// </summary>
	public bool executeBuildTaskBatch(SList<DIntData> tasks, out int[] buildIds)
	{
		buildIds = null;
		if (tasks.Count <= 0)
			return true;
		
		lastTaskId = tasks[tasks.Count - 1].value;
		int currentMinTask = hme.building.GetCurrentMinTask();
		if (completeBuildTaskBatch(tasks.toArray(), out buildIds))
		{
			for (int i = 0; i < tasks.Count; i++)
			{
				var task = tasks[i];
				var buildId = buildIds[i];
				
				var cd = new CompleteBuildTaskCWData
				{
					id = task.key,
					args = buildId
				};

				GameC.offline.addOfflineWork(cd);
			}
			
			GameC.redPoint.refreshOne(RedPointType.TaskBuildGuide);
			HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.STORY_ID);
			HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.STORY_DAYS);
			HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.MAIN_ROOM_ID);
			HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.MAIN_ROOM_NUM);
			
			EventTracker.Instance().Add("task_id", currentMinTask)
				.Add("action", string.Join(",", tasks.Select(task => $"{task.key}")))
				.LogEvent("buildTaskBatch_building_action");
			
			return true;
		}
		else
		{
			Singleton<BuildingTaskActionController>.Instance.isInTask = false;
			HGameUI.gameOuter.SetWaitStage(false);
			return false;
		}
	}

	/// <summary>
	/// Snapshots completeSets and acceptTasks before the batch and restores both if it fails. Logs
	/// and character refreshes already sent for earlier tasks in the batch are not undone.
	/// </summary>
	private bool completeBuildTaskBatch(DIntData[] tasks, out int[] buildIds)
	{
		var acceptTasksClone = _d.completeSets.clone();
		var completeTasksClone = _d.acceptTasks.clone();
		
		var res = completeBuildTaskBatchForOffLine(tasks, out buildIds);

		if (!res)
		{
			_d.completeSets = acceptTasksClone.clone();
			_d.acceptTasks = completeTasksClone.clone();
		}
		return res;
	}

	/// <summary>
	/// Each step's item is the first of its group, logged as a free buy with no gold charge. Clover
	/// is summed and taken once after the loop. Example: (101,0) and (101,1) with costStar [3,4] →
	/// 7 clover, and task 101 completes. No task actions are queued here.
	/// </summary>
	private bool completeBuildTaskBatchForOffLine(DIntData[] tasks, out int[] buildIds)
	{
		buildIds = new int[tasks.Length];
		
		int totalCost = 0; //总消耗星星数
		IntList rewards = new IntList();//总奖励
		
		long oldGold = hme.hrole.getCurrency(CurrencyType.gold);
		float oldGoldValue = HGameC.playerUtil.GetGoldValue(oldGold);
		long oldClover = hme.hrole.getCurrency(CurrencyType.clover);
		
		hme.hrole.delayRefreshCoin.reStart();
		
		for (int j = 0; j < tasks.Length; j++)
		{
			//任务信息
			var task = tasks[j];
			int id = task.key;
			int taskIndex = task.value;
			
			//判断
			GBuildingTaskConfig gg = GBuildingTaskConfig.getG(id);
			if (gg == null)
			{
				Ctrl.localLogError("此任务配置不存在", id);
				return false;
			}

			if (_d.curProsperityLv < gg.unLockProsperity)
			{
				Ctrl.localLogError("繁荣度等级不够", id);
				return false;
			}
			
			buildIds[j] = -1;
			//解锁物品
			if (taskIndex < gg.unlockItemGroupID.Length)
			{
				int buildingId = gg.buildingID2s[taskIndex];
				int itemGroupId = gg.unlockItemGroupID[taskIndex];
				GBuildingItemGroupConfig gItemGroup = GBuildingItemGroupConfig.getG(buildingId, itemGroupId);
				if (gItemGroup == null)
				{
					Ctrl.localLogError("没有此物品组", id, taskIndex,buildingId,itemGroupId);
					return false;
				}

				if (gItemGroup.buildingItemIDs.Length == 0)
				{
					Ctrl.localLogError("物品组里找不到此物品");
					return false;
				}
				
				buildIds[j] = gItemGroup.buildingItemIDs[0];
			}

			//最后一个子任务被完成了，完成此父任务并放入完成组
			if (taskIndex + 1 >= gg.costStar.Length)
			{
				_d.acceptTasks.remove(id);
				_d.completeSets.add(id);
				
				Ctrl.localLog("完成任务id:" + gg.id);
			}
			else
			{
				//先进入父任务此子任务
				_d.acceptTasks.put(id, taskIndex + 1);
				Ctrl.localLog("完成子任务id:" + gg.id + " index:" + taskIndex);
			}
			
			//添加总数据
			totalCost += gg.costStar[taskIndex];
			if (taskIndex < gg.giftRewards.Length)
			{
				rewards.add(gg.giftRewards[taskIndex]);
			}

			
			//日志
			onCompleteBuildingTaskBatchLog(gg, taskIndex, buildIds[j], oldGold, oldGoldValue, oldClover);

			//刷新子任务数据
			Singleton<CharaterControl>.Instance.RefreshBuildTaskInitData(id, taskIndex + 1);
		}
		
		//刷新可以开启的任务
		refreshTaskIDs();
		
		// Items are unlocked only after the loop, so a failing task earlier in the batch unlocks
		// nothing; ids of -1 mark steps without an item group.
		foreach (var buildId in buildIds)
		{
			if(buildId>0)
				unlockBuildingItem(buildId,false);
		}
		
		me.role.costCurrency(CurrencyType.clover, totalCost, CurrencyChangeType.buildStarTask);
		
		hme.hrole.CloverCostLog("building_task",totalCost, ((Player)hme).role.getCurrency(CurrencyType.clover));

		rewards.forEach(reward =>
		{
			me.bag.addReward(reward, BagTypeData.MoneyFromBuilding);
		});
		
		// tasks.Last() is the final pair of the batch, so the saved main task id is that pair's
		// task.
		onCompleteBuildingTaskBatchSave(tasks.Last().key, tasks.Length);
		me.quest.taskEvent(QuestType.BUILD_TASK_COMPLETE);
		hme.friendMoments.checkComplete();
		checkBranchTask();
		hme.hrole.pushNotifyCheck();
		me.func.checkFunctionsForCondition(FunctionCondition.BUILD_TASK);
		hme.buildItemPreSale.checkJoinActivity();
		//红点检查
		GameC.redPoint.refreshOne(RedPointType.RedPointBuildPad);
		GameC.redPoint.refreshOne(RedPointType.HomeTaskBuildRedPoint);
		HGameC.redPoint.refreshOne(RedPointConstType.BuildConstructNewBuild);
		
		// 跑酷统计
		AddBuildTaskRecord(1, tasks.Length);
		
		return true;
	}
	
	/// <summary>
	/// Logs one batch step with the same events as the single path, recording the buy as free and
	/// the step's clover cost.
	/// </summary>
	private void onCompleteBuildingTaskBatchLog(GBuildingTaskConfig config, int taskIndex, int buildItemId, long goldBefore, float goldValueBefore, long cloverBefore)
	{
		//统计
		int cur_clover_num = 10;
		int task_levelup_consume_num = (taskIndex < config.costStar.Length) ? config.costStar[taskIndex] : 0;
		long remain_currency = hme.role.getCurrency(cur_clover_num);
		EventTracker.Instance()
			.Add("Id", config.id + "")
			.Add("levelup_consume", cur_clover_num + "," + task_levelup_consume_num)
			.Add("remain_currency", remain_currency + "")
			.LogEvent("finish_build_task");
		
		string sId = string.Format("room_{0}", config.buildingID2s[0]);
		long value = (1000 + config.buildingID2s[0]);
		FbEventLog.Instance.Log_fb_event(FbEventLog.Story_dig, sId, string.Format("{0}", value));
		FbEventLog.Instance.Log_fb_finish_tutorial(config.id);
		
		int room_id = config.buildingID2s.Length > taskIndex ? config.buildingID2s[taskIndex] : -1;
		int room_group_id = config.unlockItemGroupID.Length > taskIndex ? config.unlockItemGroupID[taskIndex] : -1;
		int room_item_id = buildItemId;
		EventTracker.Instance()
			.Add("room_id", room_id)
			.Add("room_group_id", room_group_id)
			.Add("room_item_id", room_item_id)
			.Add("is_first_buy", 1)
			.Add("first_clover_change", task_levelup_consume_num)
			.Add("buy_type", "free")
			.Add("num_change", 0)
			.Add("value_change", 0)
			.Add("remain_gold_num_before", goldBefore)
			.Add("remain_gold_value_before", goldValueBefore)
			.LogEventThinkData("buy_build_skin");
		
		EventTracker.Instance()
			.Add("building_task_id", config.id)
			.Add("room_id", room_id)
			.Add("room_group_id", room_group_id)
			.Add("room_item_id", room_item_id)
			.Add("clover_change", task_levelup_consume_num)
			.Add("remain_clover_num_before", cloverBefore)
			.LogEventThinkData("finish_build_task");
	}

	/// <summary>
	/// Adds num to the finish counter and saves lastTaskId under both keys that other code reads.
	/// </summary>
	private void onCompleteBuildingTaskBatchSave(int lastTaskId, int num)
	{
		HGameC.playerSave.addStringValue("main_task_finish_num", num);
		HGameC.playerSave.setString(ConstData.MAIN_TASK_ID, lastTaskId + "");//上报使用
		HGameC.playerSave.setInt(ConstData.lastFinishMainTask, lastTaskId);//完成判断使用
	}
	
	#endregion

	/// <summary>
	/// Starts step 0 of every branch chain that is neither accepted nor complete and whose unlock
	/// condition the role now meets.
	/// </summary>
	private void checkBranchTask()
	{
		GBuildingBranchTaskConfig.getGDic().forEach((k, v) =>
		{
			if (v.index == 0 && !_d.branchCompleteSets.contains(v.id) && !_d.branchAcceptTasks.contains(v.id) &&
			    me.role.checkOneRoleCondition(v.unlockCondition))
			{
				acceptBuildingBranchTask(v.id, 0);
			}
		});
	}

	/// <summary>
	/// Same price rule as the inline cost in completeBuildTaskForOffLine: the item's taskCost plus
	/// same-index items of related groups.
	/// </summary>
	public int getTaskCost(int buildingID, GBuildingItemGroupConfig itemGroupConfig, int itemID)
	{
		int addPrice = GBuildingItemConfig.getG(itemID).taskCost;
		int idxOf = -1;
		for (int i = 0; i < itemGroupConfig.buildingItemIDs.Length; i++)
		{
			if (itemGroupConfig.buildingItemIDs[i] == itemID)
			{
				idxOf = i;
				break;
			}
		}

		if (idxOf != -1)
		{
			for (int i = 0; i < itemGroupConfig.relationIDs.Length; i++)
			{
				GBuildingItemGroupConfig gGroup = GBuildingItemGroupConfig.getG(buildingID, itemGroupConfig.relationIDs[i]);
				if (idxOf < gGroup.buildingItemIDs.Length)
				{
					GBuildingItemConfig gItem = GBuildingItemConfig.getG(gGroup.buildingItemIDs[idxOf]);
					addPrice += gItem.taskCost;
				}
			}
		}

		return addPrice;
	}

	public void unlockBuildingItemWithGroup(int id, bool fromItem)
	{
		unlockBuildingItemWithGroup(id, fromItem, false, 0);
	}

	/// <summary>
	/// Shows the item as its group's skin, deferred when groupLater is set, and then unlocks it;
	/// limitTime above 0 makes the unlock timed.
	/// </summary>
	public void unlockBuildingItemWithGroup(int id, bool fromItem, bool groupLater, int limitTime)
	{
		GBuildingItemConfig config = GBuildingItemConfig.getG(id);
		if (config == null)
		{
			return;
		}

		OnRefreshBuildingItemSKin(config.roomId, config.itemIndex, id, groupLater, true);
		initBuilding(config.roomId).buildingGroupMap.put(config.itemIndex, id);
		unlockBuildingItem(id, fromItem, limitTime);
	}

	public void unlockBuildingItem(int id, bool fromItem)
	{
		unlockBuildingItem(id, fromItem, 0);
	}

	public void unlockBuildingItem(int id, bool fromItem, int limitTime)
	{
		GBuildingItemConfig config = GBuildingItemConfig.getG(id);
		if (config == null)
		{
			return;
		}

		// A timed grant extends the expiry before the owned check, so a repeat timed grant of an
		// owned item still adds time.
		if (limitTime > 0)
		{
			addBuildingItemLimitTime(config.id, limitTime);
		}

		if (_d.unlockItemSets.contains(id))
		{
			//已拥有，返还消耗
			if (fromItem)
			{
				int[] cost = getBuildingItemCost(config);
				if (cost != null && cost.Length != 0 && cost[0] == 1)
				{
					me.role.addCurrency(cost[1], cost[2], 188);
				}
			}
		}
		else
		{
			// Prosperity is given only for a permanent unlock.
			if (limitTime == 0)
			{
				hme.hrole.addCurrency(CurrencyType.prosperity, config.prosperity, 231);
			}

			// The count is size + 1 because the id is added to unlockItemSets later, in
			// onUnlockBuildingItem.
			me.quest.taskEvent(125, new[] {_d.unlockItemSets.size() + 1});
			EventTracker.Instance().Add("prosperity_way", 1)
				.Add("prosperity_delta", config.prosperity)
				.LogEvent("prosperity_add_prosperity");
			EventTracker.Instance().Add("prosperity_scene", 1)
				.Add("prosperity_num_change", config.prosperity)
				.Add("prosperity_level", _d.curProsperityLv)
				.LogEventThinkData("prosperity_add_prosperity");
		}

		onUnlockBuildingItem(id, limitTime);
	}

	//增加物品的限时
	public void addBuildingItemLimitTime(int itemID, long time)
	{
		long now = me.getTimeMillis();
		long endTime = now;
		if (_d.itemLimitTimeDic.contains(itemID))
		{
			endTime = _d.itemLimitTimeDic.get(itemID);
			if (endTime < now)
			{
				endTime = now;
			}
		}

		endTime += time;
		_d.itemLimitTimeDic.put(itemID, endTime);
	}

	public void removeBuildingItemLimitTime(int itemID)
	{
		_d.itemLimitTimeDic.remove(itemID);
	}

	/// <summary>
	/// args[0] picks the kind. Arrays too short for their kind are ignored without a log; only an
	/// empty array logs. Unknown kinds do nothing.
	/// </summary>
	private void doOneTaskCompleteAction(int buildingID, int[] args)
	{
		if (args.Length < 1)
		{
			me.warnLog("任务完成时参数错误");
			return;
		}

		switch (args[0])
		{
			case 1:
				me.quest.taskEvent(150);
				break;
			case 2:
				if (args.Length < 3)
					return;
				me.role.addCurrency(args[1], args[2], 142);
				break;
			case 4:
				if (args.Length < 2)
					return;
				me.bag.addReward(args[1], BagTypeData.MoneyFromBuilding);
				break;
			// Every value after the first is a garbage id removed from the building passed in.
			case 5:
				if (args.Length < 2)
					return;
				IntSet garbageSets = new IntSet(args.Length - 1);
				for (int i = 1; i < args.Length; i++)
				{
					garbageSets.add(args[i]);
				}
				onRemoveBuildingGarbage(buildingID, garbageSets);
				break;
			case 16:
				if (args.Length < 2)
					return;
				// Only makes sure that room exists, creating it with its default garbage if
				// needed.
				initBuilding(args[1]);
				break;
		}
	}

	//刷新可以接取的任务
	private void refreshTaskIDs()
	{
		IntList taskIds = new IntList();
		foreach (GBuildingTaskConfig config in GBuildingTaskConfig.getGDic().getValueArr())
		{
			if (_d.completeSets.contains(config.id) || _d.acceptTasks.contains(config.id))
				continue;

			if (config.preTaskIDs.Length == 0)
			{
				taskIds.add(config.id);
			}
			else
			{
				bool allComplete = true;
				foreach (int preId in config.preTaskIDs)
				{
					if (!_d.completeSets.contains(preId))
					{
						allComplete = false;
						break;
					}
				}

				if (allComplete)
				{
					taskIds.add(config.id);
				}
			}
		}

		if (taskIds.length() > 0)
		{
			onAcceptBuildingTask(taskIds);
		}
	}

	public void acceptSpecialTask(int taskID)
	{
		_d.acceptSpecialTaskList.add(taskID);
		if (taskID == 0)
		{
			NativeUtils.bindXGTokenWithTag("open");
		}
	}

	/// <summary>
	/// Ignores ids that are not pending. The index found by indexOf is what is removed.
	/// </summary>
	public void completeSpecialTask(int taskID)
	{
		int index = _d.acceptSpecialTaskList.indexOf(taskID);
		if (index == -1)
		{
			return;
		}

		_d.acceptSpecialTaskList.remove(index);
		if (GSpecialTaskConfig.getG(taskID).id == 1)
		{
			HGameC.playerUtil.StartCheckAdTask();
		}
	}

	/// <summary>
	/// For ad-unlocked items the cost array comes back as given. Otherwise a new [kind, currency,
	/// amount] array is returned with the same-index items of related groups added to the amount.
	/// Example: 40 + related 25 → [kind, currency, 65]. The copy leaves the array from
	/// getBuildingItemCost untouched.
	/// </summary>
	public int[] countSkinCost(int buildingID, int itemGroupID, int itemID)
	{
		GBuildingItemGroupConfig gGroup = GBuildingItemGroupConfig.getG(buildingID, itemGroupID);
		GBuildingItemConfig gItem = GBuildingItemConfig.getG(itemID);
		int[] cost = getBuildingItemCost(gItem);
		if (cost == null || cost.Length == 0)
		{
			return null;
		}

		if (cost[0] == PlacementId.BuildingCollection)
		{
			return cost;
		}

		int[] res = new int[3];
		res[0] = cost[0];
		res[1] = cost[1];
		res[2] = cost[2];

		int idxOf = -1;
		for (int i = 0; i < gGroup.buildingItemIDs.Length; i++)
		{
			if (gGroup.buildingItemIDs[i] == itemID)
			{
				idxOf = i;
				break;
			}
		}

		if (idxOf != -1)
		{
			for (int i = 0; i < gGroup.relationIDs.Length; i++)
			{
				GBuildingItemGroupConfig gGroup1 = GBuildingItemGroupConfig.getG(buildingID, gGroup.relationIDs[i]);
				if (idxOf < gGroup1.buildingItemIDs.Length)
				{
					GBuildingItemConfig gItem1 = GBuildingItemConfig.getG(gGroup1.buildingItemIDs[idxOf]);
					int[] cost1 = getBuildingItemCost(gItem1);
					if (cost1 != null)
					{
						res[2] += cost1[2];
					}
				}
			}
		}

		return res;
	}

	public void acceptBuildingBranchTask(int id, int index, bool offline = true)
	{
		// The new-branch red point is set only when the id was not tracked yet, so moving a branch
		// on to its next step does not set it again.
		if (!_d.branchAcceptTasks.contains(id))
		{
			HGameC.redPoint.SetNewBranch(true);
		}

		_d.branchAcceptTasks.put(id, index);
		GBuildingBranchTaskConfig tr = GBuildingBranchTaskConfig.getG(id, index);
		// An accept reward also resets the harvest clock to 0. The cooldown end then becomes just
		// the cooldown length, and StartHarvestCoolDown tests that against now.
		if (tr.acceptRewardID > 0)
		{
			me.bag.addRewardAbs(tr.acceptRewardID, BagTypeData.TaskCoin);
			_d.floorHarvestTime = 0;
			showCollectGoldCoin(tr.id);
			StartHarvestCoolDown();
		}

		HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.TOWN_GOLD_BASE);
	}

	//完成子任务
	public void completeBuildingBranchTask(int id)
	{
		int taskIndex = _d.branchAcceptTasks.get(id);
		postCompleteBranchTask(id, taskIndex, false);
	}

	/// <summary>
	/// With offline true the completion reward is given. Then the next index is accepted, or, when
	/// none exists, the branch is closed and new branch chains are checked.
	/// </summary>
	private void postCompleteBranchTask(int id, int index, bool offline = true)
	{
		GBuildingBranchTaskConfig tr = GBuildingBranchTaskConfig.getG(id, index);

		if (tr.completeAddCoinLimit > 0)
		{
			_d.floorHarvestTime = 0;
			showCollectGoldCoin(id);
			StartHarvestCoolDown();
		}

		//设置监听数据
		branchCompleteData.key = id;
		branchCompleteData.value = index;
		if (offline)
		{
			if (tr.completeRewardID > 0)
			{
				me.bag.addReward(tr.completeRewardID, BagTypeData.TaskCoin);
			}

			if (GBuildingBranchTaskConfig.getG(id, index + 1) == null) //整个任务都完成了，放入完成id中
			{
				_d.branchAcceptTasks.remove(id);
				_d.branchCompleteSets.add(id);
				me.quest.taskEvent(QuestType.BUILD_SUB_TASK_COMPLETE); //探领任务完成个数

				checkBranchTask();
			}
			else
			{
				acceptBuildingBranchTask(id, index + 1, offline);
			}
		}
		else
		{
			if (GBuildingBranchTaskConfig.getG(id, index + 1) == null) //整个任务都完成了，放入完成id中
			{
				_d.branchAcceptTasks.remove(id);
				_d.branchCompleteSets.add(id);
			}
		}
	}

	private void showCollectGoldCoin(int branchID)
	{
		// No popup until the keep value for the roll station unlock is nonzero.
		if(HGameC.player.system.getKeepInt(SystemData.NEW_ROLL_STATION_UNLOCK)==0)return;

		// Outside scene 2 the popup waits in the scene switch queue until it is not already
		// showing.
		if (!HGameC.scene.isSceneID(2))
		{
			hme.hscene.addSwitchAction(
				() => { HGameUI.taskBranchUnlock.Open2(false, new object[]{branchID}); },
				() => !HGameUI.taskBranchUnlock.isShow, false);
		}
		else
		{
			HGameUI.taskBranchUnlock.Open2(false,new object[]{branchID});
		}
	}

	public void SetCurrBranchId(int id)
	{
		currBranchId = id;
	}

	public int GetBranchId()
	{
		return currBranchId;
	}
	
	/// <summary>
	/// End time = last harvest + floorHarvestCooldown × 1000 − heritageCD × 1000 for each function
	/// level. The reductions are skipped while the resident system is open. At the daily cap the
	/// end moves out to the next refresh time. Example: cooldown 3600 s and one 600 s reduction →
	/// last + 3,000,000 ms.
	/// </summary>
	public long HarvestCoolDown()
	{
		//初始化一个冷却时间
		long cdTime = _d.floorHarvestTime + GGlobal.floorHarvestCooldown*1000;
		//筛选出需要缩短冷却时间的功能
		SList<FunctionBuildingLevelUPOneData> cdFuncs =
			hme.functionBuildingLevelUP.getHPartData().dataMap.getValueList();
		//计算缩短后的冷却时间
		for (var i = 0; i < cdFuncs.length(); i++)
		{
			FunctionBuildingLevelUPOneData data = cdFuncs[i];
			if (data != null)
			{
				GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(data.id, data.level);
				if (config != null && config.heritageCD>0 && !LteResidentSysControl.Instance.IsOpenLteResidentSystem())
				{
					cdTime -= config.heritageCD * 1000;
				}
			}
		}

		if (isReachHarvestMax())
		{
			long nextRefresh = GetHarvestRefreshTime();
			if (nextRefresh > cdTime)
			{
				cdTime = nextRefresh;
			}
		}

		long timerCheck = DateControl.getTimeMillis();
		// Side effect: once the end has passed, harvestCltType becomes -1, which AdHarvestCoin
		// reads as a fresh claim.
		if (cdTime < timerCheck)
		{
			_d.harvestCltType = -1;
		}
		return cdTime;
	}
	
	//能够收获，返回true
	public bool hasBranchCoin()
	{
		if (isReachHarvestMax())
		{
			return false;
		}
		//限制金币领取时间
		if (me.getTimeMillis() < HarvestCoolDown())
			return false;

		return true;
	}

	/// <summary>
	/// Cooling down counts only when the ad bonus is not on offer; an open ad claim makes the coin
	/// usable during the cooldown.
	/// </summary>
	public bool isBranchCoinCoolDown()
	{
		bool isHarvest = hme.building.HarvestCoolDown() > DateControl.getTimeMillis() ? true : false;
		bool isAdhv = (HGameC.playerUtil.AdAvalible(PlacementId.BuildingTreasures,false) && hme.building.IsAdHarvest()) ? true : false;
		return isHarvest && !isAdhv;
	}

	public void OnHarvestAdClick()
	{
		hme.hrole.delayRefreshCoin.reStart();//刷新金币
		SdkMnager.AdsSup.ShowAd(PlacementId.BuildingTreasures, result =>
		{
			if (result)
			{
				HGameUI.gameOuter.SetHarvest();
				EventTracker.Instance()
					.Add("activity_config_id", 0)
					.Add("activity_scope", "1")
					.LogEvent("adBranchGold");
			}
		});
	}
	
	//金币领取完成回调
	public void OnharvestFinish(SList<ItemData> reward, bool isAd, int callWay = 0)
	{
        if (!isAd)
		{
			_d.harvestCltType = 0;//金币领取次数记录
			_d.harvestCltNum += 1;
			_d.floorHarvestTime =DateControl.getTimeMillis();

			GamePlusLog.Instance.LogReward(reward, "collect_building_coins");
			StartHarvestCoolDown();
		}
		else
		{
			HGameUI.awesomeItem.show(reward, new Action(HGameC.playerUtil.OpenVipClub), callWay);
			HGameUI.awesomeItem.setHideOverCall(() =>
			{
				hme.dispatch(629); //CD开始

				HGameUI.gameOuter.SetHarvest();
			});
		}
		
		if (reward.Count > 0)
		{
			int num = reward[0].num;
			me.quest.taskEvent(QuestType.COMPLETE_BUILDING_COIN, new[] {num});
			EventTracker.Instance().Add("building_coins_num", num).Add("if_video", isAd).Add("piggy_record", hme.subsectionRank.getSubsectionRichScore()).LogEvent("collect_building_coins");
			EventTracker.Instance().Add("gold_num", num).LogEventThinkData("building_coins_collect");
		}
		HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.TODAY_TOWN_GOLD_COLLECTION_TIMES);
	}

	//广告领取是 2倍收获
	//另一个收获是活动领取
	public long HarvestCoin()
	{

		var res = new DIntData();
		res.value = 0;
		//收获=任务收获+繁荣度收获+个性化冒险领取
		res.value += HarvestTaskCoin();
		res.value += prosperityLvCoin();
		res.value += hme.personalAdventure.roomCoinReward();
		return res.value;
	}
	
	//任务领取
	public int HarvestTaskCoin()
	{
		//收获,当前主题下其他建筑解锁的添加过来
		DIntData res = new DIntData();
		res.value = 0;
		//主题之后主题的建筑
		_d.branchCompleteSets.forEach((v) =>
		{
			int index = 0;
			GBuildingBranchTaskConfig tr;
			while ((tr = GBuildingBranchTaskConfig.getG(v, index)) != null)
			{
				index++;
				res.value += tr.completeAddCoinLimit;
				res.value += tr.acceptAddCoinLimit;
			}
		});
		_d.branchAcceptTasks.forEach((k, v) =>
		{
			GBuildingBranchTaskConfig tr;
			if (v == 0)
			{
				tr = GBuildingBranchTaskConfig.getG(k, v);
				res.value += tr.acceptAddCoinLimit;
			}
			else
			{
				for (int i = 0; i < v; i++)
				{
					tr = GBuildingBranchTaskConfig.getG(k, i);
					res.value += tr.completeAddCoinLimit;
					res.value += tr.acceptAddCoinLimit;
				}
			}
		});

		return res.value;
	}

	//繁荣度领取，目前具体
	public int prosperityLvCoin()
	{
		IntObjectMap<GProsperityConfig> configMap = GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType());
		int taskStarNum = 0;
		for (int i = 0; i < configMap.length(); i++)
		{
			GProsperityConfig prosperityConfig =
				GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),(i + 1));
			if (_d.curProsperityLv >= prosperityConfig.id)
			{
				taskStarNum += prosperityConfig.lteCoin;
			}
		}

		return taskStarNum;
	}

	/// <summary>
	/// True for -1 (cooldown over) and 0 (a normal claim just taken, ad follow-up still open).
	/// </summary>
	public bool IsAdHarvest()
	{
		return _d.harvestCltType <= 0;
	}

	public bool HarvestShow()
	{
		if (!hme.func.isFunctionOpen(FunctionOpenType.buildingTreasure) )
        {
	        UnityEngine.Debug.LogWarning("遗产金币,功能未打开");
	        return false;
        }
		if (AdventureControl.Instance.IsInAdventure)
		{
			return false;
		}
		if(DlcControl.Instance.isInDlc)
		{
			return false;
		}
		return true;
	}
	

	
	//！！！获取今日可领取的最大数量，取了各种功能的最大值
	public  bool isReachHarvestMax()
	{
		return GetTodayHarvestNum()>=GetMaxHarvestNum();
	}
	
	public int GetTodayHarvestNum()
	{
		return _d.harvestCltNum;
	}

	/// <summary>
	/// Daily cap = global base plus the extra claims from both battle pass parts.
	/// </summary>
	public int GetMaxHarvestNum()
	{
		int cltNum = GGlobal.floorHarvesCltNum + hme.battlePassNewSeason.getHarvestNum() + hme.battlePassPro.getHarvestNum();
		return cltNum;
	}
	
	public long GetHarvestRefreshTime()
	{
		return hme.diaryDailyTask.getHPartData().nextTaskRefreshTime;
	}
	
	//！！！用于左上角的文字显示
	public  string GetHarvestClaimStr()
	{
		int max = GetMaxHarvestNum();
		int cur=max-GetTodayHarvestNum();
		cur = (cur < 0) ? 0 : cur;
        return string.Format("{0}/{1}", cur, max);
	}
		
	public string GetHarvestClaimStr2()
	{
		return String.Format(GTextEnum.Bp_new_desc_7, GetHarvestClaimStr());
	}
	
	/// <summary>
	/// At the cap the call still goes ahead when type is 0, since that is the ad follow-up to a
	/// normal claim. HarvestCoolDown runs first for its side effect on harvestCltType.
	/// </summary>
	public void AdHarvestCoin()
	{
		if (isReachHarvestMax()&&_d.harvestCltType != 0)
		{
			me.warnLog("领取楼层奖励失败,达到最大次数");
			return;
		}
		HarvestCoolDown();
		//领取的广告倍率
		float adAddtion = 1;
		long realReward = 0;
		// Fresh ad claim: double the harvest, count a claim, restart the cooldown and apply the
		// activity bonus. After a normal claim (type 0) the ad adds one more plain harvest.
		if (_d.harvestCltType < 0)
		{
			_d.floorHarvestTime =DateControl.getTimeMillis();
			StartHarvestCoolDown();
			realReward = HarvestCoin()*2;
			_d.harvestCltNum+= 1;//更新次数之后再上面服务器才更新,但是本地逻辑不用这么复杂
			adAddtion = getActivityPercent();
		}
		//“领取”按钮点击后就会立即调用此方法
		if (_d.harvestCltType == 0)
		{
			realReward = HarvestCoin() ;
		}
		float addtionCoinFactor = harvestCoinFactor(true);
		// Rounded up after both factors. Example: fresh claim of 100 → 200, factor 1.5, activity 1
		// → 300 gold.
		realReward = (long)Math.Ceiling(realReward * addtionCoinFactor * adAddtion);
		_d.harvestCltType = (int) HarvestCoinType.AfterCharge;//自己操作过了，不管服务器找没有，都要重置为这个值
		
		hme.hrole.addCurrency(CurrencyType.gold, realReward, CurrencyChangeType.buildHarvest);
		me.quest.taskEvent(163);
		SList<ItemData> datalist = new SList<ItemData>();
		ItemData data = new ItemData();
		data.id = ConstData.itemGoldID;
		data.num = (int)realReward;
		datalist.add(data);

		SdkMnager.AdsSup.LogReward(ConstData.itemGoldID, (int)realReward, AdRewardType.Building_Treasure);
		int isOutTime = adAddtion != 1 ? FbEventLog.ogolaudemampionez_Click : 0;
		OnharvestFinish(datalist, true, isOutTime);
	}

	/// <summary>
	/// Bonus of harvestCoinPercent while the CashCavalcade activity can be joined. Example: 20 →
	/// 1.2; otherwise 1.
	/// </summary>
	private float getActivityPercent()
	{
		float adAddtion = 1;
		if (hme.hactivity.checkCanJoinActivityForG(ActivityRankType.CashCavalcade))
		{
			adAddtion = (1 + GGlobal.harvestCoinPercent / 100.0f);
		}
		return adAddtion;
	}

	/// <summary>
	/// Server path: after the local cap check, the request carries the saved watched-ad flag and
	/// the server decides the reward.
	/// </summary>
	public void GetHarvestReward()
	{
		if(isReachHarvestMax())
		{
			me.warnLog("领取楼层奖励失败,达到最大次数");
			return;
		}
		hme.hrole.delayRefreshCoin.reStart();
		HarvestCoinRequest.create(HGameC.playerSave.getBool(SaveEnumData.kStcAdCampaignWatchedAd6H)).send();
	}

	///<返回金币倍率加成>[isAfterAd]是否是广告领取后
	public float harvestCoinFactor(bool isAfterAd = false)
	{
		float factor = 1.0f;
		int after = isAfterAd ? 1 : 0;
		int times = hme.advertise.GetAdPlayTimes(PlacementId.BuildingTreasures) - after;
		AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(PlacementId.BuildingTreasures);
		if (placementData != null)
		{
			factor = 1 + placementData.rewardFactor * times;
		}
		return factor;
	}
	
	//<返回>[value]原价
	public float getHarvestCoinActivityPercent()
	{
		float percent = 1;
		if (hme.hactivity.checkCanJoinActivityForG(ActivityRankType.CashCavalcade))
		{
			percent = (1 + GGlobal.harvestCoinPercent / 100.0f);
		}
		return percent;
	}

	/// <summary>
	/// groupItemIDList is a flat list of (group, item) pairs, so an odd length is rejected. Pairs
	/// after a failed one are still tried, and changes made by earlier pairs stay applied even when
	/// the call returns false.
	/// </summary>
	private bool changeMultiBuildingItemSkin(int buildingID, IntList groupItemIDList)
	{
		//判断
		//是否存在此建筑
		if (!_d.buildingMap.contains(buildingID))
		{
			me.warnLog("变更多城建皮肤时，参数异常", buildingID);
			return false;
		}

		if (groupItemIDList.size() % 2 != 0)
		{
			me.warnLog("变更多城建皮肤时，参数异常");
			return false;
		}

		bool hasFalse = false;
		for (int i = 0; i < groupItemIDList.length(); i += 2)
		{
			if (!changeBuildingItemSkin(buildingID, groupItemIDList.get(i), groupItemIDList.get(i + 1), true))
			{
				hasFalse = true;
			}
		}


		return !hasFalse;
	}

	/// <summary>
	/// Needs an existing building, an item that belongs to the group, a group that already shows an
	/// item (0 means none) and a different item. A limited item must still have time left. A new
	/// item is bought before the switch.
	/// </summary>
	private
		bool
		changeBuildingItemSkin(int buildingID, int groupID, int itemID, bool lockCamera = true)
	{
		BuildingData dat;
		if ((dat = _d.buildingMap.get(buildingID)) == null)
		{
			me.warnLog("变更多城建皮肤时，参数异常", buildingID);
			return false;
		}

		GBuildingItemGroupConfig gGroup = GBuildingItemGroupConfig.getG(dat.buildID, groupID);
		if (gGroup == null)
		{
			me.warnLog("变更城建皮肤时，物品配置为空");
			return false;
		}

		bool hasInConfig = false;
		for (int i = 0; i < gGroup.buildingItemIDs.Length; i++)
		{
			if (gGroup.buildingItemIDs[i] == itemID)
			{
				hasInConfig = true;
				break;
			}
		}

		if (!hasInConfig)
		{
			me.warnLog("变更城建皮肤时，相同的物品id");
			return false;
		}

		int currID = dat.buildingGroupMap.get(groupID);

		if (currID == 0)
		{
			me.warnLog("变更城建皮肤时，选择的物品id不存在");
			return false;
		}

		if (currID == itemID)
		{
			me.warnLog("变更城建皮肤时，选择的物品id相同");
			return false;
		}

		GBuildingItemConfig gItem = GBuildingItemConfig.getG(itemID);

		if (isLimitBuildingItem(gItem.id) && !hasBuildingItemLimitTime(itemID))
		{
			me.warnLog("变更城建皮肤时，选择的物品限时结束");
			return false;
		}

		bool needFlyIcon = false;

		if (!_d.unlockItemSets.contains(itemID))
		{
			needFlyIcon = true;
			
			string buyType = "free";
			int numChange = 0;
			float valuceChange = 0;
			
			long oldGold = me.role.getCurrency(CurrencyType.gold);
			float oldGoldValue = HGameC.playerUtil.GetGoldValue(oldGold);
				
			//计算扣钱的问题
			if (gItem.skinType!=SkinBuildMainItemType.roleSkin)
			{
				var cost = getBuildingItemCost(gItem);
				if (cost != null && cost.Length != 0 && cost[0] == 1)
				{
					int addPrice = cost[2];
					//先找到是不是在一号楼中，是否要加入其他
					int idxOf = -1;
					for (int i = 0; i < gGroup.buildingItemIDs.Length; i++)
					{
						if (gGroup.buildingItemIDs[i] == itemID)
						{
							idxOf = i;
							break;
						}
					}

					if (idxOf != -1)
					{
						for (int i = 0; i < gGroup.relationIDs.Length; i++)
						{
							GBuildingItemGroupConfig gGroup1 =
								GBuildingItemGroupConfig.getG(dat.buildID, gGroup.relationIDs[i]);
							if (idxOf < gGroup1.buildingItemIDs.Length)
							{
								GBuildingItemConfig gItem1 = GBuildingItemConfig.getG(gGroup1.buildingItemIDs[idxOf]);
								var cost1 = getBuildingItemCost(gItem1);
								if (cost1 != null)
								{
									addPrice += cost1[2];
								}
							}
						}
					}

					if (!me.role.hasCurrency(cost[1], addPrice))
					{
						me.warnLog("变更城建皮肤时，钱不够", me.role.getCurrency(cost[1]), addPrice);
						return false;
					}
					me.role.costCurrency(cost[1], addPrice, CurrencyChangeType.changeBuildSkin);
					
					if (addPrice > 0)
					{
						if (cost[1] == CurrencyType.gold)
						{
							buyType = "gold";
							numChange = addPrice;
							valuceChange = HGameC.playerUtil.GetGoldValue(addPrice);
						}
						else if (cost[1] == CurrencyType.clover)
						{
							buyType = "clover";
							numChange = addPrice;
						}
					}
				}
				else if (cost != null && cost.Length != 0 && cost[0] == PlacementId.BuildingCollection)
				{
					buyType = "ad";
				}
			}
			else
			{
				if (!hasBuildingItemLimitTime(itemID))
				{
					me.warnLog("城建换肤家具，不能自动更换，需要先获得");
					return false;
				}
			}

			unlockBuildingItem(itemID, false);
			
			EventTracker.Instance().Add("room_id", dat.buildID)
				.Add("room_group_id", groupID)
				.Add("room_item_id", itemID)
				.Add("is_first_buy", 0)
				.Add("first_clover_change", 0)
				.Add("buy_type", buyType)
				.Add("num_change", numChange)
				.Add("value_change", valuceChange)
				.Add("remain_gold_num_before", oldGold)
				.Add("remain_gold_value_before", oldGoldValue)
				.LogEventThinkData("buy_build_skin");
		}

		EventTracker.Instance().Add("room_id", dat.buildID)
			.Add("room_group_id", groupID)
			.Add("room_item_id", itemID)
			.Add("is_buy", (needFlyIcon?1:0))
			.LogEventThinkData("change_build_skin");

		// Saved before the refresh, so listeners see the new mapping, and the first-placement flag
		// in the payload comes out false.
		dat.buildingGroupMap.put(groupID, itemID);

		OnRefreshBuildingItemSKin(buildingID, groupID, itemID, false, lockCamera);
		
		return true;
	}

	/// <summary>
	/// The offline record is queued only if the local change succeeded.
	/// </summary>
	public void changeBuildingItemSkinForOffLine(int floor, int groupID, int itemID, bool lockCamera = true)
	{
		if (changeBuildingItemSkin(floor, groupID, itemID,lockCamera))
		{
			ChangeBuildingItemSkinCWData cd = new ChangeBuildingItemSkinCWData();
			cd.floor = floor;
			cd.groupID = groupID;
			cd.itemID = itemID;
			GameC.offline.addOfflineWork(cd);
		}
	}

	/// <summary>
	/// The offline record is queued only when every pair succeeded, so partly applied lists are not
	/// sent.
	/// </summary>
	public void changeMultiBuildingItemSkinForOffLine(int buildID, IntList groupItemIDList)
	{
		if (changeMultiBuildingItemSkin(buildID, groupItemIDList))
		{
			ChangeMultiBuildingItemSkinCWData cd = new ChangeMultiBuildingItemSkinCWData();
			cd.buildID = buildID;
			cd.groupItemIDList = groupItemIDList;
			GameC.offline.addOfflineWork(cd);
		}
	}

	public BuildingData getCurBuildingData()
	{
		return _d.buildingMap.get(_d.curBuildID);
	}

	/** 返回当前未完成的主线任务id */
	public string GetMainTask()
	{
		return HGameC.playerSave.getString(ConstData.MAIN_TASK_ID);
	}

	public bool hasMainTask(int taskID)
	{
		return _d.acceptTasks.contains(taskID) || _d.completeSets.contains(taskID);
	}

	public bool isMainTaskFinsih(int taskID)
	{
		return _d.completeSets.contains(taskID);
	}

	//_acceptTasks 是用id做key，取得其中最小的那个，即任务应该开启的最小id值
	public int GetCurrentMinTask()
	{
		if (_d.acceptTasks.isEmpty())
		{
			return -1;
		}

		int task = int.MaxValue;
		_d.acceptTasks.forEach((id, index) =>
		{
			if (id < task)
				task = id;
		});

		return task;
	}

	//寻找正在进行的类型【是主线任务】的最大房间id
	public int GetCurrentTaskRoom()
	{
		int currentRoomId = 1;
		_d.acceptTasks.forEach((taskId, progress) =>
		{
			GBuildingTaskConfig config = GBuildingTaskConfig.getG(taskId);
			if (config != null)
			{
				if (progress < config.buildingID2s.Length)
				{
					currentRoomId = Mathf.Max(currentRoomId, config.buildingID2s[progress]);
				}
			}
		});
		return currentRoomId;
	}

	/// <summary>
	/// Moves the last harvest time back by one base cooldown, so the end time comes that much
	/// earlier; the timer is then armed again.
	/// </summary>
	public void clearHarvestCD()
	{
		_d.floorHarvestTime -= GGlobal.floorHarvestCooldown * 1000;
		StartHarvestCoolDown();
	}

	/// <summary>
	/// Daily reset of the harvest claim count.
	/// </summary>
	public void onZoneDaily()
	{
		//执行每天事件
		_d.harvestCltNum = 0;
		HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.TODAY_TOWN_GOLD_COLLECTION_TIMES);
	}

	/// <summary>
	/// 添加繁荣度值
	/// </summary>
	public void OnAddProsperityCurrency(int type, long value)
	{
		if (type != CurrencyType.prosperity)
		{
			return;
		}

		addProsperity(value);
	}

	/// <summary>
	/// Only announces the gain; the prosperity level changes through getProsperityLvReward.
	/// </summary>
	private void addProsperity(long value)
	{
		if (value <= 0)
		{
			return;
		}

		UnityEngine.Debug.LogWarning($"获得繁荣度 {value} {_d.curProsperityLv}");
		hme.dispatch(GameEventType.ProsperityValueAdd);
	}

	public long GetProsperity()
	{
		return hme.hrole.getCurrency(CurrencyType.prosperity);
	}

	/// <summary>
	/// Prosperity left after the exp of levels 1 to curProsperityLv. Example: 250 total, exp 100
	/// and 120, level 2 → 30. It stops early if a level config is missing.
	/// </summary>
	public long GetCurrentProsperity()
	{
		long cep = hme.hrole.getCurrency(CurrencyType.prosperity);
		int curLv = _d.curProsperityLv;
		for (int i = curLv,j=1; j <= i; ++j)
		{
			GProsperityConfig gLv = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),(j));
			if (gLv == null)
			{
				return cep;
			}

			cep -= gLv.exp;
		}

		return cep;
	}

	/// <summary>
	/// Total exp needed to reach lv + 1. Example: lv 2, exp 100, 120, 150 → 370. Returns -1 when
	/// level lv + 1 has no config.
	/// </summary>
	public long GetLevelProsperity(int lv = -1)
	{
		if (lv < 0)
		{
			lv = _d.curProsperityLv;
		}

		GProsperityConfig gLv = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),(lv + 1));
		if (gLv == null)
		{
			return -1;
		}

		long sum = gLv.exp;
		for (int i = lv; i > 0; --i)
		{
			gLv = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),i);
			if (gLv == null)
			{
				return sum;
			}

			sum += gLv.exp;
		}

		return sum;
	}

	/// <summary>
	/// Walks the level configs in order and takes away each exp it can pay. Example: 250 with exp
	/// 100, 120, 150 → 150, then 30 left, so level 2.
	/// </summary>
	public int prosperityLv()
	{
		long cep = hme.hrole.getCurrency(CurrencyType.prosperity);
		int lv = 0;
		IntObjectMap<GProsperityConfig> configMap = GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType());
		for (int i = 0; i < configMap.length(); i++)
		{
			GProsperityConfig gLv = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),(i+1));
			if (cep >= gLv.exp)
			{
				++lv;
				cep -= gLv.exp;
			}
		}

		return lv;
	}

	/// <summary>
	/// Checks lv against the level the current prosperity reaches and rejects levels already
	/// received. It then grants every level from curProsperityLv + 1 to lv that is not yet
	/// received. Example: level 2 asking for 4 grants 3 and 4.
	/// </summary>
	private bool getProsperityLvReward(int lv)
	{
		long cep = hme.hrole.getCurrency(CurrencyType.prosperity);
		int curLv = 0;//刚完成最后一个等级升级，资源走完，最大的
		IntObjectMap<GProsperityConfig> configMap = GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType());
		for (int i = 0; i < configMap.length(); i++)
		{
			GProsperityConfig gLv = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),(i+1));
			if (cep >= gLv.exp)
			{
				++curLv;
				cep -= gLv.exp;
			}
		}

		if (lv > curLv)
		{
			return false;
		}

		if (_d.receivedProsperity.contains(lv))
		{
			return false;
		}

		EventTracker.Instance().Add("prosperity_level", _d.curProsperityLv)
			.Add("prosperity_task_id", GetMainTask())
			.Add("prosperity_star",hme.role.getCurrency(CurrencyType.clover))
			.LogEvent("prosperity_level_up");
		
		// 繁荣度升级
		if (GGameUtils.ArrValExist(GGlobal.diProsperytyLevelEvent, _d.curProsperityLv)) {
			EventTracker.Instance().LogEvent($"di_prosperity_level_{_d.curProsperityLv}");
		}
		
        HGameC.redPoint.refreshOne(RedPointConstType.BpProsperityRedDot);

		int curAddLv = _d.curProsperityLv;
		for (int i = curAddLv; i < lv; i++)
		{
			curAddLv = i + 1;
			if (!_d.receivedProsperity.contains(curAddLv))
			{
				_d.curProsperityLv = curAddLv;
				GProsperityConfig gLv = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),(curAddLv));
				//遗产金币CD清除
				if (gLv.lteCoin > 0)
				{
					clearHarvestCD();
				}
				hme.hbag.addReward(gLv.lvReward, BagTypeData.MoneyFromProsperity);
				_d.receivedProsperity.add(gLv.id);
				me.quest.taskEvent(QuestType.PROSPERITY_COMPLETE, new[] {curAddLv});
			
				EventTracker.Instance().Add("prosperity_level", i)
				.Add("prosperity_task_id", GetMainTask())
				.LogEventThinkData("prosperity_level_up");
			}
		}

		me.quest.taskEvent(QuestType.PROSPERITY_COMPLETE, new[] {_d.curProsperityLv});
		
		HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.PROSPERITY_LEVEL);
		HGameC.playerUtil.ThinkDataUpdateProperty(ThinkDataSuperPropertyName.TOWN_GOLD_BASE);
		
		return true;
	}

	public void RefLocalSpinNum()
	{
		int localNewCost = HGameC.playerSave.getInt(ConstData.ProsperitySpin) + 1;
		HGameC.playerSave.setInt(ConstData.ProsperitySpin, localNewCost);
	}

	private bool HaveSpin(int lv)
	{
		foreach (DIntData intData in GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(),lv).otherReward)
		{
			if (intData.key == 1) return true;
		}

		return false;
	}

	/// <summary>
	/// Highest level at or below level whose gift is not received, or -1 if all are received.
	/// </summary>
	public int UnreceivedProsperityLevelGift(int level = -1)
	{
		if (level < 0)
		{
			level = _d.curProsperityLv;
		}
		IntSet IntSet = _d.receivedProsperity;
		for (int i = level; i > 0; i--)
		{
			if (!IntSet.contains(i))
				return i;
		}
		return -1;
	}

	public void ViewRankList()
	{
		PlayerPageShowTool playerPageShowTool = me.func.getRankTool(FunctionGroupType.kProsperityRank).getPageShowTool();
		playerPageShowTool.closePage();
		playerPageShowTool.setCurrentPage(0);
		foreach (KeyData data in playerPageShowTool.getList())
		{
			if (data is RobotPlayerRankData robotData)
			{
				GRobotRankConfig config = GRobotRankConfig.getG(robotData.id);
				Debug.Log($"robot name:{config.name} rank:{robotData.rank}");
			}
			else if (data is PlayerRankData playerData)
			{
				if (playerData.showData is HRoleShowData showData)
				{
					Debug.Log($"robot name:{showData.name} rank:{playerData.rank}");
				}
			}
		}
	}

	/// <summary>
	/// A gift already bought is refused locally; otherwise the purchase result is passed to
	/// callBack.
	/// </summary>
	public void BuySpecialGift(int id, System.Action<bool> callBack)
	{
		if (_d.chargedProsGift.contains(id))
		{
			UnityEngine.Debug.LogError("礼包已经购买过");
			callBack?.Invoke(false);
			return;
		}

		HGameC.purchase.Purchase(id, result => { callBack?.Invoke(result.Result); },enter: string.Format("{0}", FunctionGroupType.kProsperityRank));
	}

	/// <summary>
	/// Records a prosperity gift only when the charge is valid and of the prosperity reward type. A
	/// compensated charge also shows its reward items.
	/// </summary>
	public void EndCharge(ChargeResultData result)
	{
		//购买成功
		GRmbShopConfig cfg = GRmbShopConfig.getG(result.goodId);
		if (result.isValid)
		{
			if (cfg.type == ChargeShowType.boxProsperityLvReward)
			{
				_d.chargedProsGift.add(result.goodId);
				if (result.compensate)
				{
					var welfareItems = RewardConfig.get(GRmbShopConfig.getG(result.goodId).rewardID).getShowItems();
					HGameUI.awesomeItem.show(welfareItems);
				}
			}
		}
	}

	public void getProsLvReward(int lv)
	{
		// The level is read before the call changes it, so the event carries [old level, requested
		// level].
		int oldLv = hme.building.getHPartData().curProsperityLv;
		if (getProsperityLvReward(lv))
		{
			GetProsperityLvRewardCWData cd = new GetProsperityLvRewardCWData();
			cd.lv = lv;
			GameC.offline.addOfflineWork(cd);
			hme.dispatch(GameEventType.ProspertyGift, new int[] {oldLv, lv});
		}
		
	}
	
	//老建筑解锁
	public void UnlockBuilding(int buildId)
	{
		GBuildingMainConfig g=GBuildingMainConfig.getG(buildId);

		if (g == null)
		{
			hme.errorLog("解锁建筑时不存在的建筑");
			return;
		}
		
		if (_d.curProsperityLv < g.unlockProsperity)
		{
			hme.warnLog("解锁建筑时,繁荣度等级不足");
			return;
		}
		
		TimeDriver.instance.setTimeOut(() =>
		{
			UnlockBuildingRequest.create(buildId).send();
		}, 1000);

	}

	public void OnUnlockBuilding(bool result)
	{
		if (result)
		{
			EventTracker.Instance().Add("prosperity_level", _d.curProsperityLv).Add("prosperity_sum", hme.hrole.getCurrency(CurrencyType.prosperity)).LogEvent("prosperity_unLockRoom");
			RoomEntity nextRoom = BuildNewControl.Instance.NextLockRoom;
			// The camera aims back from the room center by height / tan 30°, with height measured
			// from y = 43.3. Example: height 10 → about 17.3 units along -forward.
			float height = Mathf.Abs(nextRoom.transform.position.y - 43.3f);
			Vector3 targetPos = nextRoom.CenterTran.position - height / Mathf.Tan(30f * Mathf.Deg2Rad) * Vector3.forward;
			Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(targetPos, () =>
			{
				BuildNewControl.Instance.UnLockRoomById(BuildNewControl.Instance.NextLockRoom.RoomId);
				HGameUI.sceneTips.PlayRoomUnLock(BuildNewControl.Instance.NextLockRoom.RoomId);
				hotfix.BuildingTaskUtil.OnRefreshBuildingTask();
			});
		}
		else
		{
			Debug.LogError("服务器判断，繁荣度等级不够解锁等级");
		}
	}

	/// <summary>
	/// Finds the highest accepted task id other than the map's free value. Then, among configured
	/// task ids above it in sorted order, the first room not yet unlocked is stored in NextLockRoom
	/// and returned.
	/// </summary>
	public RoomEntity GetNextLockRoom()
	{
		BuildingPartData buildPart=  HGameC.player.building.getHPartData();
		int[] completeKeys = buildPart.acceptTasks.getKeys();
		int taskValue = buildPart.acceptTasks.getFreeValue();
		int curTask;
		int maxTaskValue = 0;
		for (int i = completeKeys.Length-1; i >= 0; i--)
		{
			
			curTask = completeKeys[i];
			if(curTask != taskValue)
				maxTaskValue = maxTaskValue > curTask ? maxTaskValue : curTask;
		}

		IntList cfgKeys = GBuildingTaskConfig.getGDic().getSortedKeyList();
		for (int i = 0; i < cfgKeys.Count; i++)
		{
			if (cfgKeys[i] > maxTaskValue)
			{
				GBuildingTaskConfig taskCfg = GBuildingTaskConfig.getG(cfgKeys[i]);
				int[] roomIds = taskCfg.buildingID2s;
				for (int j = 0; j < roomIds.Length; j++)
				{
					RoomEntity re = BuildNewControl.Instance.GetRoomEntityById(roomIds[j]);
					if (!re.hasUnLock)
					{
						BuildNewControl.Instance.NextLockRoom = re;
						return re;
					}
				}
			}
		}

		return null;
	}
    
    /// <summary>
    /// Looks at main configs in sorted order and stops at the first id of 100 or more. Among locked
    /// rooms that need more prosperity than the current level, the smallest gap wins, ties going to
    /// the earlier id. Example: level 3, rooms needing 5, 4, 4 → the first needing 4.
    /// </summary>
    public RoomEntity GetNextLockRoomV1()
    {
        IntObjectMap<GBuildingMainConfig> allRoomCfgDict = GBuildingMainConfig.getGDic();
        int nextProsperity = int.MaxValue;
        int closestRoomId = -1;
        int curProsperity = _d.curProsperityLv;
        IntList cfgKeys = allRoomCfgDict.getSortedKeyList();
        for (int i = 0; i < allRoomCfgDict.Count; i++)
        {
            GBuildingMainConfig cfg = GBuildingMainConfig.getG(cfgKeys[i]);
            if (cfg.id >= 100) //不考虑地板解锁
            {
                break;
            }

            int roomUnlockProsperity = cfg.unlockProsperity;
            if(roomUnlockProsperity > curProsperity)
            {
                if (roomUnlockProsperity - curProsperity < nextProsperity)
                {
                    RoomEntity re = BuildNewControl.Instance.GetRoomEntityById(cfg.id);
                    if (!re.hasUnLock)
                    {
                        nextProsperity = roomUnlockProsperity - curProsperity;
                        closestRoomId = cfg.id;
                    }
                }
            }
        }

        if (closestRoomId != -1)
        {
            return BuildNewControl.Instance.GetRoomEntityById(closestRoomId);
        }

        return null;
    }

	public void LockRoomEntity()
	{
		RoomEntity re = GetNextLockRoomV1();
		if (re != null)
		{
			BuildNewControl.Instance.NextLockRoom = re;
			Transform centerTran = re.CenterTran;
			// Falls back to the room's own transform when it has no center marker.
			if (centerTran == null)centerTran = re.transform;
			HGameUI.sceneTips.RefreshComponent<DlcIconComponent>(new object[] { re.RoomId, false, centerTran.gameObject });
		}
	}

	/// <summary>
	/// During a task presentation the unlock waits for the closeRefreshLonging event. The flag
	/// makes repeat calls register only one listener.
	/// </summary>
	public void UnLockRoom()
	{
		if (BuildNewControl.Instance.NextLockRoom == null)
		{
			return;
		}

		if (Singleton<BuildingTaskActionController>.Instance.isInTask)
		{
			if (!IsProsperityLvUp)
				ListenIndex = hme.addListener(GameEventType.closeRefreshLonging, UnLockRoomAfterTask);
			IsProsperityLvUp = true;
		}
		else
		{
			UnlockBuilding(BuildNewControl.Instance.NextLockRoom.RoomId);
		}
	}

	/// <summary>
	/// NextLockRoom is read when the event fires, not when the unlock was asked for.
	/// </summary>
	private void UnLockRoomAfterTask()
	{
		if (IsProsperityLvUp)
		{
			UnlockBuilding(BuildNewControl.Instance.NextLockRoom.RoomId);
			hme.removeListener(GameEventType.closeRefreshLonging, ListenIndex);
			IsProsperityLvUp = false;
		}
	}

	public void OpenMapTaskRandom()
	{
		if(DlcControl.Instance.isInDlc) return;
		List<GBuildingTaskConfig> mapTaskList = hotfix.BuildingTaskUtil.CurBuildingTasks;
		if (mapTaskList.Count > 0)
		{
			GBuildingTaskConfig mapTask = mapTaskList[0];
			// index is the task's current step, and it picks the owner: key 1 is a build group in
			// the step's room, key 2 an NPC.
			int index = hme.building.getHPartData().acceptTasks.get(mapTask.id);
			
			if (HGameC.player.building.getHPartData().curProsperityLv >= mapTask.unLockProsperity)
			{
                if (mapTask.owners[index].key == 1)
				{
					BuildItemEntity entity = BuildNewControl.Instance.GetBuildEntityByGroupAndRoomId(mapTask.buildingID2s[index], mapTask.owners[index].value);
					HGameUI.functionGroupTaskInMap.Open2(true,false,mapTask,entity);
				}
				else if (mapTask.owners[index].key == 2)
				{
					CharaterEntity entity = CharaterControl.Instance.GetNpcEntityById(mapTask.owners[index].value);
					HGameUI.functionGroupTaskInMap.Open2(true,true,mapTask,entity);
				}
			}
			else
			{
				HGameUI.prosperityWay.ShowWayOrLevelUp(mapTask.id);
			}
		}
		else
		{
			Debug.LogError("当前地图中不存在任务");
		}
	}

	/// <summary>
	/// True while an entry exists, including after expiry, since onSecond leaves the entry;
	/// hasBuildingItemLimitTime compares the time.
	/// </summary>
	public bool isLimitBuildingItem(int itemID)
	{
		return _d.itemLimitTimeDic.contains(itemID);
	}

	//刷新物品的限时
	public void refreshBuildingItemLimitTime(int itemID,long time)
	{
		_d.itemLimitTimeDic.put(itemID, time);
	}

	//计算限时
	public bool hasBuildingItemLimitTime(int itemID)
	{
		if (_d.itemLimitTimeDic.get(itemID) > me.getTimeMillis())
		{
			return true;
		}

		return false;
	}
	//返回物品时间
	public int getBuildingItemLimitTime(int itemID)
	{
		if (_d.itemLimitTimeDic.contains(itemID))
		{
			int t = (int) (_d.itemLimitTimeDic.get(itemID) - me.getTimeMillis());
			if (t < 0) t = 0;
			return t;
		}

		return 0;
	}
	
	/// <summary>
	/// Cost varies by ad layer type, and type 0 falls back to the campaign type. Arrays are read as
	/// [kind, currency, amount].
	/// </summary>
	public int[] getBuildingItemCost(GBuildingItemConfig buildingItemConfig)
	{
		int type = this.hme.advertise.getHPartData().adLayerType;
		if (type == 0)
		{
			type = hme.hrole.getCampaignType();
		}
		var res = buildingItemConfig.getAdLayerTypeCost(type);
		if (res == null)
		{
			return null;
		}

		return res;
	}
	
	/// <summary>
	/// True when the cost kind is the building collection ad placement.
	/// </summary>
	public bool isVideo(GBuildingItemConfig itemConfig)
	{
		var res = getBuildingItemCost(itemConfig);
		return res != null && res.Length != 0 && res[0] == PlacementId.BuildingCollection;
	}

	/// <summary>
	/// Currency type of a paid cost, or -1 for ad items and missing costs.
	/// </summary>
	public int GetCostCurrencyType(GBuildingItemConfig itemConfig)
	{
		int type = -1;
		var res = getBuildingItemCost(itemConfig);
		if (res != null && res.Length > 1 && res[0] != PlacementId.BuildingCollection)
		{
			type = res[1];
		}

		return type;
	}

	#region PRIVATE

	/// <summary> 启动遗产金币CD </summary>
	private void StartHarvestCoolDown()
	{
        // A cooldown still running arms _receiveTime for onSecond; one already over notifies at
        // once.
        long cd = HarvestCoolDown();
		long now = DateControl.getTimeMillis();
		if (cd > now)
		{
			_receiveTime = cd;
		}
        else
        {
	        _receiveTime = 0;
            me.dispatch(GameEventType.HarvestChange);
            GameC.redPoint.refreshOne(RedPointType.TaskUnderAward);
        }
	}
	
	/// <summary> 繁荣度礼包购买状态 </summary>
	public bool IsProsperityGiftBuy(int goodId)
	{
		return _d.chargedProsGift.contains(goodId);
	}
	
	/// <summary> 获取遗产金币CD时间 </summary>
	public long GetHarvestCoolDownInterval()
	{
		//初始化一个冷却时间
		long cdTime = GGlobal.floorHarvestCooldown * 1000;
		//筛选出需要缩短冷却时间的功能
		SList<FunctionBuildingLevelUPOneData> cdFuncs = hme.functionBuildingLevelUP.getHPartData().dataMap.getValueList();
		//计算缩短后的冷却时间
		for (var i = 0; i < cdFuncs.length(); i++)
		{
			FunctionBuildingLevelUPOneData data = cdFuncs[i];
			if (data != null)
			{
				GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(data.id, data.level);
				if (config != null && config.heritageCD > 0)
				{
					cdTime -= config.heritageCD * 1000;
				}
			}
		}

		return cdTime;
	}

	/// <summary> 跑酷记录城建任务/打开物品礼包 </summary>
	/// <param name="buildTaskType">类型：0城建任务，1礼包</param>
	/// <param name="num">次数</param>
	private void AddBuildTaskRecord(int buildTaskType, int num)
	{
		try
		{
			var record = HGameC.playerSave.getString("dynamic_build_task_record");
			if (string.IsNullOrWhiteSpace(record)) record = "";
			
			if (num > GGlobal.gameLevelDynamic_buildTaskCheckCount) num = GGlobal.gameLevelDynamic_buildTaskCheckCount;
			var sb = new StringBuilder();
			for (int i = 0; i < num; i++)
			{
				sb.Append($"{buildTaskType}");
			}
			record = sb + record;
			
			if (record.Length > GGlobal.gameLevelDynamic_buildTaskCheckCount)
			{
				record = record.Substring(0, GGlobal.gameLevelDynamic_buildTaskCheckCount);
			}
			
			HGameC.playerSave.setString("dynamic_build_task_record", record);
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
		}
	}
	
	/// <summary>
	/// 0 when build tasks outnumber gift openings in the record; ties and item majorities give 1,
	/// while an empty record or an exception gives 0.
	/// </summary>
	public int GetBuildTaskRecordType()
	{
		try
		{
			string record = HGameC.playerSave.getString("dynamic_build_task_record");
			if (string.IsNullOrWhiteSpace(record)) return 0;
			
			int countTask = 0, countItem = 0;
			foreach (var ch in record)
			{
				int kind = ch - '0';
				if (kind == 0) countTask++;
				else if (kind == 1) countItem++;
			}
			
			return countTask > countItem ? 0 : 1;
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
		}

		return 0;
	}
	
	/// <summary>
	/// Builds a new step chain each run: currency fly, stage reward, room complete, then guide.
	/// Each step handler reports back through completeStep with its own type.
	/// </summary>
	private void PlayCompleteStep()
	{
		_completeTaskStepType = HClassUtils.CompleteTaskStepType.None;
		_completeTaskStep = new StepTool();
		_completeTaskStep.addNext((int) HClassUtils.CompleteTaskStepType.FlyCurrency, FlyCurrency);
		_completeTaskStep.addNext((int) HClassUtils.CompleteTaskStepType.StageReward, CheckStageReward);
		_completeTaskStep.addNext((int) HClassUtils.CompleteTaskStepType.RoomComplete, CheckRoomComplete);
		_completeTaskStep.addNext((int) HClassUtils.CompleteTaskStepType.Guide, CheckGuide);
		_completeTaskStep.checkStep();
	}
	
	/// <summary> 完成建造星星数量飞 </summary>
	private void FlyCurrency()
	{
		if (_curRewardId != -1)
		{
			SList<ItemData> reward = RewardConfig.get(_curRewardId).getShowItems();
			GamePlusLog.Instance.LogReward(reward, "taskGift");
			bool needCoin = false;
			bool needProsperity = false;
			for (int i = 0; i < reward.Count; i++)
			{
				GItemConfig itemConfig = GItemConfig.getG(reward[i].id);
				if (itemConfig.isTargetCurrency(CurrencyType.gold))
				{
					needCoin = true;
				}
				else if (itemConfig.isTargetCurrency(CurrencyType.prosperity))
				{
					needProsperity = true;
				}
			}

			if (needCoin)
			{
				_coinFlyEnd = false;
				HGameUI.commonColumn.FlyCoinReward(Vector3.zero, () =>
				{
					_coinFlyEnd = true;
					CheckCurrencyFlyEnd();
				});
			}
			else
			{
				_coinFlyEnd = true;
			}

			if (needProsperity)
			{
				_prosperityFlyEnd = false;
				HGameUI.commonColumn.ShowProsperityEffect();
				TimeDriver.instance.setTimeOut(() =>
				{
					_prosperityFlyEnd = true;
					CheckCurrencyFlyEnd();
				}, 1000);
			}
			else
			{
				_prosperityFlyEnd = true;
			}
			
			CheckCurrencyFlyEnd();
			_curRewardId = -1;
		}
		else
		{
			_completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.FlyCurrency);
		}
	}

	private void CheckCurrencyFlyEnd()
	{
		if (_coinFlyEnd && _prosperityFlyEnd)
		{
			_completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.FlyCurrency);
		}
	}
	
	/// <summary> 检查完成阶段任务奖励 </summary>
	private void CheckStageReward()
	{
		var stageReward = 0;
		if (_curTaskId != -1)
		{
			int day = _curTaskId / 1000;
			int firstStageReward = 0;
			int secStageReward = 0;
			BuildingPartData BPD = HGameC.player.building.getHPartData();
			int completeDayTaskNum = 0;
			GBuildingTaskStageConfig gDay = GBuildingTaskStageConfig.getG(day);
			if (gDay != null)
			{
				int firstStageTask = 0, secStageTask = 0;
				if (gDay.stageReward.Length != 0)
				{
					if (gDay.stageReward.Length == 1)
					{
						secStageReward = gDay.stageReward[0].value;
						secStageTask = gDay.stageReward[0].key;
					}
					else
					{
						firstStageReward = gDay.stageReward[0].value;
						secStageReward = gDay.stageReward[1].value;
						firstStageTask = gDay.stageReward[0].key;
						secStageTask = gDay.stageReward[1].key;
					}
				}

				for (int i = gDay.taskRange.key; i <= gDay.taskRange.value; i++)
				{
					if (GBuildingTaskConfig.getG(i) != null && BPD.completeSets.contains(i))
					{
						completeDayTaskNum++;
					}
				}

				var stageSets = BPD.receivedStageRewardTask.get(day);
				if (stageSets == null || !stageSets.contains(firstStageTask))
				{
					if (completeDayTaskNum == firstStageTask && firstStageTask > 0)
					{
						stageReward = firstStageReward;
						GotStageReward(day, completeDayTaskNum);
						me.bag.addReward(stageReward, BagTypeData.MoneyFromBuilding);
					}
				}

				if (stageSets == null || !stageSets.contains(secStageTask))
				{
					if (completeDayTaskNum == secStageTask && secStageTask > 0)
					{
						stageReward = secStageReward;
						GotStageReward(day, completeDayTaskNum);
						me.bag.addReward(stageReward, BagTypeData.MoneyFromBuilding);
					}
				}
			}
		}

		// The step completes when the reward popup hides, or at once if the reward shows no items.
		var items = RewardConfig.get(stageReward).getShowItems();
		if (items.Count > 0)
		{
			HGameUI.awesomeItem.addHideOverCall(() => { _completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.StageReward); });
			HGameUI.awesomeItem.Open2(true, items);
		}
		else
		{
			_completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.StageReward);
		}
	}

	/// <summary>
	/// Records the count reached under the day so the stage is not paid again; the offline record
	/// carries only the day.
	/// </summary>
	private void GotStageReward(int day, int completeNum)
	{
		var BPD = HGameC.player.building.getHPartData();
		BuildTaskGotStageRewardCWData cData = new BuildTaskGotStageRewardCWData();
		cData.id = day;
		GameC.offline.addOfflineWork(cData);
		BPD.receivedStageRewardTask.computeIfAbsent(day, k => new IntSet()).add(completeNum);
	}

	/// <summary> 检查房间完工 </summary>
	private void CheckRoomComplete()
	{
		var value = 0;
		if (_curTaskId != -1)
		{
			GBuildingTaskConfig taskConfig = GBuildingTaskConfig.getG(_curTaskId);
			if (taskConfig.roomCompletedId != 0 && _d.acceptTasks.get(taskConfig.id) == 0)
			{
				value = taskConfig.roomCompletedId;
			}

			_curTaskId = -1;
		}

		if (value != 0)
		{
			HGameUI.roomCompleted.addHideOverCall(() => { _completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.RoomComplete); });
			HGameUI.roomCompleted.Open(false, new object[] {HRoomCompletedUI.RoomCompletedPlayType.CompletedMainTask, value});
		}
		else
		{
			_completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.RoomComplete);
		}
	}

	/// <summary>
	/// Shows the play entry when the running-way task is complete and the role is at the RunningWay
	/// level; the step then ends either way.
	/// </summary>
	private void CheckGuide()
	{
		if (hme.building.getGPartData().completeSets.contains(GGlobal.runningWayBuildTaskID3) &&
		    hme.hrole.getNormalLeveLevel() == (int) NormalLevelType.RunningWay)
		{
			HGameUI.gameOuter.ShowPlay(false,null);
		}
		_completeTaskStep.completeStep((int) HClassUtils.CompleteTaskStepType.Guide);
	}

	#endregion

	private HClassUtils.CompleteTaskStepType _completeTaskStepType;
	/// <summary>
	/// Rebuilt by each PlayCompleteStep; step handlers report back to it.
	/// </summary>
	private StepTool _completeTaskStep;
	/// <summary>
	/// Set by FlyCurrency and checked together in CheckCurrencyFlyEnd.
	/// </summary>
	private bool _coinFlyEnd;
	private bool _prosperityFlyEnd;
}
