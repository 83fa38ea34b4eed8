/*
 * Client-side activity part that decides which activities a player can join and drives how they
 * appear in the lobby: building start and end actions, left-group entry animations, notice
 * animations and auto-opened windows. Login and refresh calls (checkActivityAction,
 * checkActivityActionAfterTask, onActivityOpen) fill the cached id lists. ShowActivityAction,
 * ShowActivityNotice and checkNoticeAcitvityTick later drain those lists by queuing steps through
 * hme.hscene.addSwitchAction. Progress is kept in HGameC.playerSave under per-activity keys,
 * mostly the end time of the activity's current run, so each run is presented once. A second group
 * of methods manages dynamic timed activities held in _d.dynamicActivityTimeMap.
 */
using System;
using ShineEngine;
using hotfix;
using hotfix.CookingPass;
using hotfix.Puzzle;
using hotfix.Tripeaks.Level;
using hotfix.BuildSlice;
using hotfix.ChilliEatingMatchGame;
using hotfix.ClusterMatch;
using hotfix.DiceTrip;
using hotfix.HDTrip.Level;
using hotfix.ModelBall;
using hotfix.MovingFlake;
using hotfix.PuzzleBreak;
using hotfix.Tripeaks;
using hotfix.Tripeaks.Level;
using hotfix.BigSeven;
using hotfix.Bingo;
using hotfix.ChilliEatingMatch;
using hotfix.ClockMatch;
using hotfix.PCCDTrip;
using hotfix.RouteBoardGame;
using hotfix.Tripeaks.BoardGame;
using hotfix.Tripeaks.Utils;
using Tripeaks.Utils;
using TriPeaks.Global;
using ActivityAdventureOneData = AdventureFunOneData;


/// <summary>
/// 客户端活动部件
/// </summary>
public class HActivityPart:ActivityPart
{
	/// <summary>
	/// Key prefixes for HGameC.playerSave entries; the activity or function id is appended, so each
	/// id gets its own entry. The first three hold the end time of the run in which the first open,
	/// second open or tutorial was last recorded.
	/// </summary>
	private string sActivity="activity_";
	private string secondActivity="activitySecond_";
	private string tutorialActivity="activityTutorial_";
	/// <summary>
	/// clickOpen entries store a millisecond timestamp. Their presence alone answers GetIsOpen, and
	/// their value answers GetIsOpenInSameDay.
	/// </summary>
	private string clickOpen = "clickOpen";
	/// <summary>
	/// activityEndTime entries hold the end time of the run whose entry animation was already
	/// queued. Both checkActivityAction and openGroupAnim compare against it.
	/// </summary>
	private string activityEndTime = "activityEndTime_";
	private string prevOpenTime = "prevOpenTime_";

	/// <summary>
	/// 数据
	/// </summary>
	private HActivityPartData _d;

	/// <summary>
	/// 动画占用的活动id
	/// </summary>
	public int LeftAnimActivityId;

	/// <summary>
	/// 待展示的活动列表
	/// </summary>
	private SList<int> cacheShowActivity=new SList<int>();
	/// <summary>
	/// Ids whose notice time has already arrived and that still await their notice animation.
	/// Filled by checkNoticeActivityAction and drained by noticeGroupAnim.
	/// </summary>
	private SList<int> cacheNoticeActivity = new SList<int>();
	/// <summary>
	/// Ids whose notice time is still in the future. checkNoticeAcitvityTick polls them and moves
	/// them on once the time arrives.
	/// </summary>
	private SList<int> checkNoticeActivity = new SList<int>();
	/// <summary>
	/// Spare buffer swapped with checkNoticeActivity on every tick, so the pending list is rebuilt
	/// without allocating a new list.
	/// </summary>
	private SList<int> tmpCheckNoticeActivityList = new SList<int>();

	/// <summary>
	/// 玩家
	/// </summary>
	public HPlayer hme;

	public override void setMe(Player player)
	{
		base.setMe(player);

		// Keeps a typed reference to the client player, so the rest of the class can reach
		// client-only parts through hme.
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		// Typed view of the part data. _d.datas, _d.openIDsSet and _d.dynamicActivityTimeMap are
		// all read through it.
		_d=(HActivityPartData)data;
	}

	public override void onActivityClose(int id, bool atTime)
	{
		base.onActivityClose(id, atTime);
		
		// The end-action flag is written first, then the new-tag removal and the notice reset
		// follow. checkActivityEndAction reads that flag later to play the closing building
		// action.
		saveActivityEndAction(id);
		
		GActivityConfig activityConfig=GActivityConfig.getG(id);
		if (activityConfig.functionID > 0)
		{
			hme.operationsActivity1.removeLocalNewTag(activityConfig.functionID);
		}
		
		// Sets the notice flag back to "0", so a later run of the same activity can show its
		// notice animation again.
		clearActivityNotice(id);
	}

	private void saveActivityEndAction(int id)
	{
		GActivityConfig activityConfig = GActivityConfig.getG(id);
		
		// Activity 411 never records an end action. Neither do activities hidden from the lobby or
		// those without an end action id.
		if (activityConfig.id == 411)
		{
			return;
		}
		if (!activityConfig.showInLobby)
		{
			return;
		}
		if (activityConfig.endActionID <= 0)
		{
			return;
		}
		HGameC.playerSave.setBool(ConstData.ACTIVITY_END_ACTION + id, true);
	}

	/// <summary>
	/// Queues the closing building action for every lobby activity that has one and is marked as
	/// ended. An activity counts as ended when its ACTIVITY_END_ACTION flag was saved on close. It
	/// also counts when the ACTIVITY_END_ACTION2 flag was set while it was being shown (see
	/// checkActivityAction) and the activity is no longer joinable.
	/// </summary>
	public void checkActivityEndAction()
	{
		GActivityConfig[] GActivitys = GActivityConfig.getGDic().getValues();
		for (int i = 0; i < GActivitys.Length; i++)
		{
			GActivityConfig activityConfig = GActivitys[i];
			if (activityConfig != null && activityConfig.showInLobby && activityConfig.endActionID > 0)
			{
				bool IsEnd = HGameC.playerSave.getBool(ConstData.ACTIVITY_END_ACTION + activityConfig.id);
				if (!IsEnd)
				{
					if (HGameC.playerSave.getBool(ConstData.ACTIVITY_END_ACTION2 + activityConfig.id))
					{
						IsEnd = !checkCanJoinActivityForG(activityConfig.id);
					}
				}
				if (IsEnd)
				{
					// 建筑结束动作
					// 加事件，切子地图
					// 关UI
					// 建筑结束动作，完成关相机，显示UI，并返回完成了吗？
					// 返回完成了吗？
					hme.hscene.addSwitchAction(() =>
					{
						// The action leaves any sub-map first. Only in the callback does it hide
						// the hall UI and run the end action, so the action plays on the main map.
						Singleton<SubMapControl>.Instance.ChangeOutSubMap( (flag) =>
						{
							HGameUI.gameOuter.showUI(false);
							HGameC.player.dispatch(AllEventType.HIDE_MAIN_HALL_UI_IMMEDIATELY);
							Singleton<BuildingTaskActionController>.Instance.Excute(activityConfig.endActionID, null, true, false);
							
						});
					}, () =>
					{
						// Returns false while the state machine is switching or not in Gameplay.
						// Once the end action is no longer running, it restores the hall UI and
						// clears both end flags, so the action is not replayed at the next login.
						if (Singleton<GameStateMachine>.Instance.IsChangingState || Singleton<GameStateMachine>.Instance.CurrentState != (int)StateType.Gameplay)
						{
							return false;
						}
						if (!Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(activityConfig.endActionID))
						{
							HGameUI.gameOuter.showUI(true);
							HGameUI.gameOuter.changeMoveState(2);
							HGameC.player.dispatch(AllEventType.SHOW_MAIN_HALL_UI_IMMEDIATELY);
							HGameC.playerSave.setBool(ConstData.ACTIVITY_END_ACTION + activityConfig.id, false);
							HGameC.playerSave.setBool(ConstData.ACTIVITY_END_ACTION2 + activityConfig.id, false);
						}
						return !Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(activityConfig.endActionID);
					}, false);
				}
			}
		}
	}

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id, atTime);
		ActivityConfig activityConfig = ActivityConfig.get(id);

		// If any join condition is LEVEL_OPEN_ACTIVITY, the id goes into openIDsSet, which makes
		// checkCanJoinActivityForG reject it. The method then returns before the start flag is
		// set.
		foreach(int[] arr in activityConfig.joinConditions)
		{
			// 关卡开启活动
			if (arr[0] == RoleConditionType.LEVEL_OPEN_ACTIVITY)
			{
				_d.openIDsSet.add(id);
				return;
			}
		}
		
		// The start flag makes the queued steps in openStartAction and openUI go ahead. Those
		// steps clear it once they have run.
		HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + id, true);

		LevelWinningActivityTipsUtil.ResetWinningData(id);
	}

	/// <summary>
	///活动开启回调（特殊逻辑使用）
	/// </summary>
	public void onActivityOpen(int id)
	{
		// Functions that need a login to open are only recorded in funcTempObstructSet. They are
		// not queued for display now.
		if(checkCanJoinActivityForG(id))
		{
			GFunctionConfig functionConfig = GFunctionConfig.getG(GActivityConfig.getG(id).functionID);
			if(functionConfig != null && functionConfig.needLoginOpen)
			{
				hme.hfunc.funcTempObstructSet.add(functionConfig.id);
				return;
			}
			checkActivityAction(id);
			// Re-sorting after each insert keeps cacheShowActivity in the order given by
			// activityComparator.
			cacheShowActivity.sort(activityComparator);
		}
	}

	/// <summary>
	/// 检查活动显示(刚登录时)
	/// </summary>
	public void checkActivityAction()
	{
		// Rebuilt on every login check. Stale pending notices from an earlier pass do not survive.
		checkNoticeActivity.clear();
		_d.datas.forEachValue(v =>
		{
			if (checkCanJoinActivityForG(v.id))
			{
				checkActivityAction(v.id);
			}else
			{
				// The activity is not joinable. A notice flag left over from a run whose end time
				// has passed is cleared, so the next run can show its notice again.
				if (hme.hactivity.isActivityOpenNotice(v.id))
				{
					GActivityConfig activityConfig = GActivityConfig.getG(v.id);
					if (me.getTimeMillis() > activityConfig.endTimeT.getNextTime())
					{
						clearActivityNotice(v.id);
					}
				}
				checkNoticeActivityAction(v.id);
			}
		});
		cacheShowActivity.sort(activityComparator);
		cacheNoticeActivity.sort(activityComparator);
		checkNoticeActivity.sort(activityComparator);
	}

	public void checkActivityActionAfterTask()
	{
		_d.datas.forEachValue(v =>
		{
			if (checkCanJoinActivityForG(v.id))
			{
				checkActivityAction(v.id);
			}
		});
		cacheShowActivity.sort(activityComparator);
	}

	private void clearActivityNotice(int activityId)
	{
		// The notice flag is stored as the string "1" or "0". isActivityOpenNotice reads it back
		// as a number and compares it with 1.
		HGameC.playerSave.setString(ConstData.ACTIVITY_NOTICE_ACTION + activityId, "0");
	}

	private void openActivityNotice(int activityId)
	{
		HGameC.playerSave.setString(ConstData.ACTIVITY_NOTICE_ACTION + activityId, "1");
	}

	public bool isActivityOpenNotice(int activityId)
	{
		return HGameC.playerSave.getStringNum(ConstData.ACTIVITY_NOTICE_ACTION + activityId) == 1;
	}

	/// <summary>
	/// 活动排序器
	/// </summary>
	private int activityComparator(int A, int B)
	{
		// Orders activities by the priority of the UI mapped to each id, lowest first. For
		// example, priorities 3 and 5 give -2, so A comes first. When either UI config is missing,
		// A is placed first if B's config is missing, otherwise B is placed first.
		GUIConfig aConfig = GUIConfig.getG(UIConfig.activityIDToUIIDdic.get(A));
		GUIConfig bConfig = GUIConfig.getG(UIConfig.activityIDToUIIDdic.get(B));

		if (aConfig!=null && bConfig != null)
		{
			return aConfig.priority - bConfig.priority;
		}
        return bConfig == null ? -1 : 1;
	}

	/// <summary>
	/// 检查普通活动动作
	///用于活动时间到期和刷新时
	/// </summary>
	private void checkActivityAction(int id)
	{
		if (!hme.hscene.isMainHall())
		{
			return;
		}

		GActivityConfig gInfo = GActivityConfig.getG(id);
		string key=activityEndTime + id;
		string value = HGameC.playerSave.getString(key);

		long time = 0;
		if (!StringUtils.isNullOrEmpty(value))
		{
			time = Convert.ToInt64(value);
		}
		// A missing or empty entry reads as 0, so any positive end time passes this check.
		if (gInfo.endTimeT.getNextTime() <= time)
		{
			return;
		}

		if (!gInfo.showInLobby)
		{
			return;
		}
		// Activities 27 and 540 are excluded. Activity 540 is allowed only when forestAdventure
		// reports its function open.
		if (gInfo.id == 27)
		{
			return;
		}

		if (gInfo.id == 540)
		{
			int functionID = GActivityConfig.getG(540).functionID;
			if (!hme.forestAdventure.IsOpen(functionID))
			{
				return;
			}
		}

		if (!cacheShowActivity.contains(id))
		{
			cacheShowActivity.add(id);
		}

		// Marks an activity that has an end action as shown. Once the activity stops being
		// joinable, checkActivityEndAction can then play that action.
		if (gInfo.endActionID > 0)
		{
			HGameC.playerSave.setBool(ConstData.ACTIVITY_END_ACTION2 + id, true);
		}
	}

	public void ShowActivityAction(bool countIn)
	{
		if (!hme.hscene.isMainHall())
		{
			return;
		}
		// canPop is true when countIn is false. Otherwise it is whatever gameOuter.canPop returns,
		// and it is passed on to decide whether windows or rooms may open automatically.
		bool canPop = !countIn || HGameUI.gameOuter.canPop();
		for (int i = 0; i < cacheShowActivity.Count; i++)
		{
			int key = cacheShowActivity[i];
			// For each cached id, the entry animation, the building start action and the UI
			// opening are queued in that order.
			LevelWinningActivityTipsUtil.ResetWinningData(key);
			GActivityConfig config = GActivityConfig.getG(key);
			

			openGroupAnim(key);
			openStartAction(config, canPop);
			openUI(config, canPop);
		}
	}

	/// <summary>
	/// Sorts a non-joinable lobby activity into one of three buckets. Nothing happens if it is
	/// already over, below the open level, has no notice time or its notice was already shown. It
	/// goes to checkNoticeActivity if the notice time is still ahead, and to cacheNoticeActivity
	/// once the notice time has passed.
	/// </summary>
	private void checkNoticeActivityAction(int id)
	{
		if (!hme.hscene.isMainHall())
		{
			return;
		}
		GActivityConfig gInfo = GActivityConfig.getG(id);

		if (!gInfo.showInLobby)
		{
			return;
		}
		if (hme.hrole.getHPartData().levelLevel < gInfo.openLevel)
		{
			return;
		}
		if (gInfo.noticeTimeT.isEmpty())
		{
			return;
		}
		if (hme.hactivity.isActivityOpenNotice(id))
		{
			return;
		}

		long noticeTime = gInfo.noticeTimeT.getNextTime();
		long curTime = me.getTimeMillis();
		// 过了活动时间
		if (curTime > gInfo.endTimeT.getNextTime())
		{
			return;
		}
		if (curTime < noticeTime)
		{
			if (!checkNoticeActivity.contains(id))
			{
				checkNoticeActivity.add(id);
			}
		}
		else
		{
			// A notice time later than the end time would point into a later run, so the activity
			// is skipped.
			if (noticeTime > gInfo.endTimeT.getNextTime())
			{
				return;
			}
			if (!cacheNoticeActivity.contains(id))
			{
				cacheNoticeActivity.add(id);
			}
			
		}
	}

	public void ShowActivityNotice()
	{
		if (!hme.hscene.isMainHall())
		{
			return;
		}
		for (int i = 0; i < cacheNoticeActivity.Count; i++)
		{
			int key = cacheNoticeActivity[i];
			noticeGroupAnim(key);
		}
	}

	/// <summary>
	/// Runs repeatedly. Ids whose notice time has not yet arrived are copied into the spare list.
	/// Ids whose time has arrived are dropped and, if the activity is still not joinable, passed to
	/// checkNoticeActivityAction. There the time check sends them to cacheNoticeActivity.
	/// </summary>
	public void checkNoticeAcitvityTick()
	{
		// 检查提醒倒计时到时的活动
		long curTime = me.getTimeMillis();
		tmpCheckNoticeActivityList.clear();
		for(var i = 0;i < checkNoticeActivity.Count;i++)
		{
			GActivityConfig gInfo = GActivityConfig.getG(checkNoticeActivity[i]);
			if (gInfo != null)
			{
				long noticeTime = gInfo.noticeTimeT.getNextTime();
				if (curTime >= noticeTime)
				{
					if (!checkCanJoinActivityForG(gInfo.id))
					{
						checkNoticeActivityAction(gInfo.id);
					}
				}else
				{
					tmpCheckNoticeActivityList.add(checkNoticeActivity[i]);
				}
			}
		}
		// Swaps the buffers. The rebuilt list becomes checkNoticeActivity and the old one is
		// reused on the next tick.
		SList<int> swapList = checkNoticeActivity;
		checkNoticeActivity = tmpCheckNoticeActivityList;
		tmpCheckNoticeActivityList = swapList;
	}

	/// <summary>
	/// 活动动画
	/// </summary>
	public void noticeGroupAnim(int id)
	{
		// 节点动作
		// 动画
		// 动作完成
		HGameC.player.hscene.addSwitchAction(() =>
			{
				// When the step runs, an activity that has become joinable is skipped, because the
				// entry animation from openGroupAnim covers it. Otherwise the notice flag is set,
				// so the notice plays once per run.
				GActivityConfig activityConfig = GActivityConfig.getG(id);

				if (checkCanJoinActivityForG(activityConfig.id))
				{
					return;
				}
				openActivityNotice(id);
				cacheNoticeActivity.removeObj(id);
				LeftAnimActivityId = id;
				HGameUI.gameOuter.firstAddToLeftGroup(id, true);
				HGameUI.gameOuter.LeftGroupMoveToTarget(id, true);

			},
			() => LeftAnimActivityId == 0 && hme.funEventGroup.LeftAnimFuncId == 0,
			// 入场时候大厅贴入阻塞检测
			() => !WinManager.Instance.HaveFloatWindow() && !Singleton<BuildingTaskActionController>.Instance.isInTask,
			false);
	}

	public bool isCacheActivity(int id)
	{
		return cacheShowActivity.contains(id);
	}

	public bool hasCacheActivity()
	{
		return cacheShowActivity.Count > 0;
	}

	/// <summary>
	/// 活动动画
	/// </summary>
	public void openGroupAnim(int id)
	{
		// Always saves the current end time and removes the id from the cache. It animates only
		// when the end time has moved past the stored value. For example, a stored 1000 against a
		// new end time of 1000 just returns.
		HGameC.player.hscene.addSwitchAction(()=>
		{
			// 移除待展示记录

			GActivityConfig activityConfig = GActivityConfig.getG(id);
			string key = activityEndTime + id;
			string value = HGameC.playerSave.getString(key);
			long oldtime = 0;
			if (!StringUtils.isNullOrEmpty(value))
			{
				oldtime = Convert.ToInt64(value);
			}

			long newTime = activityConfig.endTimeT.getNextTime();

			HGameC.playerSave.setString(key, newTime.ToString());

			cacheShowActivity.removeObj(id);

			if (newTime <= oldtime)
			{
				return;
			}

			// A new run begins: any notice flag is cleared and the start flag is set, so the
			// queued start action and UI step for this id will run.
			clearActivityNotice(id);
			HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + id, true);
			// Claims the left-group animation slot. Queued notice and entry steps for other ids
			// wait until it is zero again.
			LeftAnimActivityId=id;
			HGameUI.gameOuter.firstAddToLeftGroup(id,true);
			HGameUI.gameOuter.LeftGroupMoveToTarget(id,true);
		},
		()=>LeftAnimActivityId==0 && hme.funEventGroup.LeftAnimFuncId == 0,
		// 入场时候大厅贴入阻塞检测
		() => !WinManager.Instance.HaveFloatWindow() && !Singleton<BuildingTaskActionController>.Instance.isInTask,
		false);
	}

	/// <summary>
	/// Queues the building start action. For activity 411 and both dinner-party ids it also queues
	/// entering their scene. Nothing is queued when startActionID is not positive. In that case
	/// openUI handles the dinner-party rooms.
	/// </summary>
	private void openStartAction(GActivityConfig activityConfig,bool canPop)
	{
		// 开始建筑动作
		if (activityConfig.startActionID <= 0)
		{
			return;
		}

		hme.hscene.addSwitchAction(()=>
		{
			if (!HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
			{
				return;
			}
			// 打开执行动作允许点击遮罩
			Singleton<SubMapControl>.Instance.ChangeOutSubMap((flag) =>
			{
				HGameUI.gameOuter.showUI(false);
				HGameC.player.dispatch(AllEventType.HIDE_MAIN_HALL_UI_IMMEDIATELY);
				Singleton<BuildingTaskActionController>.Instance.Excute(activityConfig.startActionID, null, true, false);
				GUIControl.setTouchEnabled(true, 30000);         // 播放活动前时候UI挡住了点击
				Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
				// The start flag is cleared here only when the activity has no HGameUIBase window.
				// Otherwise it is left for the openUI step to check and clear.
				if (!(HGameC.ui.getUIByID(UIConfig.activityIDToUIIDdic.get(activityConfig.id)) is HGameUIBase))
				{
					HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id, false);
				}
			});
		},
		() =>
		{
			// Waits while the state is switching, not in Gameplay, or the loading screen is
			// showing. Once the start action is no longer running, the hall UI is restored.
			if (Singleton<GameStateMachine>.Instance.IsChangingState || Singleton<GameStateMachine>.Instance.CurrentState != (int)StateType.Gameplay || HGameUI.loadScene.isShow)
			{
				return false;
			}
			if (!Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(activityConfig.startActionID))
			{
				HGameUI.gameOuter.showUI(true);
				HGameUI.gameOuter.changeMoveState(2);
				HGameC.player.dispatch(AllEventType.SHOW_MAIN_HALL_UI_IMMEDIATELY);
			}
			
			return !Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(activityConfig.startActionID);
		},false);

		if(activityConfig.id == 411)
		{
			hme.hscene.addSwitchAction(() =>
			{
				if (Singleton<AdventureControl>.Instance.IsInAdventure)
					return;
				
				int functionId = GActivityConfig.getG(411).functionID;
				// With canPop false, the adventure is not entered. The step still completes
				// because its condition is always true.
				if (canPop)
				{
					Singleton<AdventureControl>.Instance.EnterAdventure(functionId);
				}
			},
			()=>true,false);
			return;
		}
		if (activityConfig.id == ActivityConfig.DINNER_PARTY)
		{
			hme.hscene.addSwitchAction(() =>
				{
					if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
						return;
					if (canPop)
					{
						Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
					}
				},
				() => !Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild &&
				      !Singleton<DinnerPartyRoomControl>.Instance.IsQuitting, false);
			return;
		}
		if (activityConfig.id == ActivityConfig.DINNER_PARTY_MERGE_ROOM)
		{
			hme.hscene.addSwitchAction(() =>
				{
					if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
						return;
					if (canPop)
					{
						Singleton<DinnerPartyMergeRoomControl>.Instance.EnterRoom();
					}
				},
				() => !Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild, false);
		}
	}

	/// <summary>
	/// Picks how to open the activity. Activities with a window go through one of three paths: mini
	/// games, the build-item pre-sale, or a generic window open. Activities without a window and
	/// without a start action only handle the two dinner-party rooms.
	/// </summary>
	private void openUI(GActivityConfig activityConfig, bool canPop)
	{
		// 打开ui
		if (HGameC.ui.getUIByID(UIConfig.activityIDToUIIDdic.get(activityConfig.id)) is HGameUIBase gameUI)
		{
			if (HGameC.player.miniGame.CheckIsMiniGameById(activityConfig.id))
			{
				// A mini game waits for the loading screen to close. It is only entered if the
				// start flag is still set and a pop is allowed, and the flag is then cleared.
				if (HGameUI.loadScene.isShow)
				{
					// Empty step that blocks the queue until the loading screen closes, so the
					// mini-game step does not start under it.
					HGameC.player.hscene.addSwitchAction(() =>
					{ }, () => !HGameUI.loadScene.isShow, false);
				}
				HGameC.player.hscene.addSwitchAction(() =>
				{
					if (!HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
					{
						return;
					}
					if (canPop)
					{
						hme.miniGame.EnterMiniGame(activityConfig.id, 1);
					}
					HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id, false);
				},()=>!WinManager.Instance.HaveFloatWindow() && !HGameUI.loadScene.isShow, false);
				
				return;
			}
			if (activityConfig.id == ActivityConfig.BUILD_ITEM_PRE_SALE)
			{
				// Local flag captured by both lambdas. The camera-move callback clears it, and
				// that lets the pre-sale window step proceed.
				bool isMoving = true;
				HGameC.player.hscene.addSwitchAction(() =>
				{
					hme.buildItemPreSale.CameraMoveToRoom(activityConfig.functionID, () => { isMoving = false; });
				}, () => !isMoving, false);

				hme.hscene.addSwitchAction(() =>
					{
						if (!HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
						{
							return;
						}
						if (!HGameC.scene.isSceneID(SceneType.MAIN_HALL))
						{
							return;
						}
						if (canPop)
						{
							HGameUI.buildItemPreSale.Open2(false, activityConfig.functionID, true);
						}

						HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id,false);
					},
					() => !HGameUI.buildItemPreSale.isShow, () => !isMoving, false);
				return;
			}
			HGameC.player.hscene.addSwitchAction(()=>
			{
				if (!HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
				{
					return;
				}
				if (!HGameC.scene.isSceneID(SceneType.MAIN_HALL))
				{
					return;
				}
				// The start flag is cleared at the end even when canPop is false, so an auto-open
				// that is not allowed is dropped rather than retried.
				if (canPop)
				{
					if(activityConfig.id == ActivityConfig.BOARD_GAME)
					{
						HGameC.playerSave.setBool(ConstData.BOARDGAME_WIN_POP,true);
					}else if(hme.newTower.CheckNewTowerActivity(activityConfig.id))
					{
						HGameC.playerSave.setBool(string.Format(ConstData.NEWTOWER_WIN_POP, activityConfig.id),true);	
					}else if(activityConfig.id == ActivityConfig.ESCAPE)	
                    {
						HGameC.playerSave.setBool(string.Format(ConstData.ESCAPE_WIN_POP, activityConfig.id),true);
                    }
					else if(activityConfig.id == ActivityConfig.COING_BUOY)
                    {
						// COING_BUOY and MONOPOLY open their own notice window instead of the
						// activity window. They clear the flag and return before OpenWin.
						if(HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
                        {
							HGameUI.activityNotice.Open(false, ActivityConfig.COING_BUOY);
							HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id, false);
							return;
						}
					}
					else if(activityConfig.id == ActivityConfig.MONOPOLY)
                    {
						if(HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
                        {
							HGameUI.monopolyNotice.Open(false, ActivityConfig.MONOPOLY);
							HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id, false);
							return;
						}
					}
					
					WinManager.Instance.OpenWin(gameUI, false, -1, activityConfig.functionID, true);
				}
				HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id,false);
			},
			()=>!WinManager.Instance.HaveFloatWindow(),false);
			return;
		}

		// Without a window, only the dinner-party rooms are entered here, and only when
		// openStartAction did not already queue entry through a start action.
		if (activityConfig.startActionID <= 0)
		{
			if (activityConfig.id == ActivityConfig.DINNER_PARTY)
			{
				hme.hscene.addSwitchAction(() =>
					{
						if (!HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
						{
							return;
						}
						if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
							return;
						if (canPop)
						{
							Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
						}
						HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id, false);
					},
					() => !Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild, false);
				return;
			}
			if (activityConfig.id == ActivityConfig.DINNER_PARTY_MERGE_ROOM)
			{
				hme.hscene.addSwitchAction(() =>
					{
						if (!HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
						{
							return;
						}
						if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
							return;
						if (canPop)
						{
							Singleton<DinnerPartyMergeRoomControl>.Instance.EnterRoom();
						}
						HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id, false);
					},
					() => !Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild, false);
			}
		}
	}

	/// <summary>
	/// The three setters record the current run's end time. The matching Check methods then return
	/// false until the activity gets a later end time.
	/// </summary>
	public void SetIsFirstOpen(int id)
	{
		long endTime = GActivityConfig.getG(id).endTimeT.getNextTime();
		HGameC.playerSave.setString(sActivity + id, endTime.ToString());
	}
	
	public void SetIsSecondOpen(int id)
	{
		long endTime = GActivityConfig.getG(id).endTimeT.getNextTime();
		HGameC.playerSave.setString(secondActivity + id, endTime.ToString());
	}
	
	public void SetIsShowTutorial(int id)
	{
		long endTime = GActivityConfig.getG(id).endTimeT.getNextTime();
		HGameC.playerSave.setString(tutorialActivity + id, endTime.ToString());
	}
	
	/// <summary>
	/// True only while the activity is joinable and the stored end time is missing or earlier than
	/// the current one. For example, a stored 5000 against a new end time of 9000 gives true. A
	/// value that cannot be parsed gives false.
	/// </summary>
	public bool CheckIsFirstOpen(int id)
	{
		string value = HGameC.playerSave.getString(sActivity + id);
		long last = 0;
		long now = GActivityConfig.getG(id).endTimeT.getNextTime();
		if (hme.hactivity.checkCanJoinActivityForG(id))
		{
			if (string.IsNullOrEmpty(value))
			{
				return true;
			}
			if (Int64.TryParse(value, out last))
			{
				if (last < now)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public bool CheckIsSecondOpen(int id)
	{
		string value = HGameC.playerSave.getString(secondActivity + id);
		long last = 0;
		long now = GActivityConfig.getG(id).endTimeT.getNextTime();
		if (hme.hactivity.checkCanJoinActivityForG(id))
		{
			if (string.IsNullOrEmpty(value))
			{
				return true;
			}
			if (Int64.TryParse(value, out last))
			{
				if (last < now)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public bool CheckIsShowTutorial(int id)
	{
		string value = HGameC.playerSave.getString(tutorialActivity + id);
		long last = 0;
		long now = GActivityConfig.getG(id).endTimeT.getNextTime();
		if (hme.hactivity.checkCanJoinActivityForG(id))
		{
			if (string.IsNullOrEmpty(value))
			{
				return true;
			}
			if (Int64.TryParse(value, out last))
			{
				if (last < now)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void SetIsOpen(int id, long time = 0)
	{
		HGameC.playerSave.setString(clickOpen + id, time.ToString());
	}

	/// <summary>
	/// Only the presence of the key counts here; the stored time is ignored.
	/// </summary>
	public bool GetIsOpen(int id)
	{
		if (HGameC.playerSave.hasString(clickOpen + id))
		{
			return true;
		}
		return false;
	}

	public bool GetIsOpenInSameDay(int id)
	{
		long time = 0;
		if (HGameC.playerSave.hasString(clickOpen + id))
		{
			// A missing key leaves time at 0. A value that cannot be parsed also gives 0, because
			// TryParse writes 0 on failure. Either way the time is compared as the Unix epoch.
			Int64.TryParse(HGameC.playerSave.getString(clickOpen + id), out time);
		}
		
		if (TimeUtils.isSameDay(HGameC.player.getTimeMillis(), time))
		{
			return true;
		}

		return false;
	}

	public void SetPrevOpenTime(int id)
	{
		HGameC.playerSave.setString(prevOpenTime + id, hme.getTimeMillis().ToString());
	}

	public long GetPrevOpenTime(int id)
	{
		// Returns -1 when nothing is stored. An unparsable value returns 0, because TryParse
		// writes 0 on failure.
		long time = -1;
		if (HGameC.playerSave.hasString(prevOpenTime + id))
		{
			Int64.TryParse(HGameC.playerSave.getString(prevOpenTime + id), out time);
		}
		return time;
	}

	/// <summary>
	/// 是否需要弹每日
	/// </summary>
	public bool CheckEveryDay()
	{
		// Any non-zero cost from dailyChallenge suppresses the daily pop-up.
		if (hme.dailyChallenge.GetCost() != 0)
		{
			return false;
		}
		// 如果此时活动未开启
		if (!checkCanJoinActivityForG(ActivityConfig.EVERY_DAY))
		{
			return false;
		}

		//当活动刚开启时，立即点开活动即触发该活动弹窗
		if (CheckIsFirstOpen(ActivityConfig.EVERY_DAY))
		{
			//储存clickOpen并设置为0时区时间戳
			SetIsOpen(ActivityConfig.EVERY_DAY, 0);
			return true;
		}
		//点开一次后，第二天才会弹出奖励界面
		return !GetIsOpenInSameDay(ActivityConfig.EVERY_DAY);

	}

	public override void construct()
	{
		base.construct();
		
		// Dynamic activities whose openUIInit matches the shown UI id are started from this event,
		// in onOnUIShow.
		me.addListener(ActivityEventType.ON_UI_SHOW, onOnUIShow);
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
	}

	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
	}
	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	public HActivityPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new HActivityPartData();
	}

	/// <summary>
	/// With useLastLevel the previous level is used. For example, level 10 is checked as 9.
	/// </summary>
	private int getActivityLevelLevel(bool useLastLevel)
	{
		int levelLevel=hme.hrole.getHPartData().levelLevel;
		if(useLastLevel)
		{
			levelLevel--;
		}

		return levelLevel;
	}

	public bool checkCanJoinActivityForG(int id)
	{
		return checkCanJoinActivityForG(id, false);
	}

	/// <summary>
	/// Defaults used by callers: needCanSee is passed as true, useLastLevel is false, and the
	/// bundle hotfix check is on.
	/// </summary>
	public bool checkCanJoinActivityForG(int id, bool needNotice)
	{
		return checkCanJoinActivityForG(id, needNotice, true, false, true);
	}

	/// <summary>
	/// 检查是否可参加活动(配置服相关)
	/// </summary>
	public bool checkCanJoinActivityForG(int id, bool needNotice,bool needCanSee,bool useLastLevel=false, bool checkBundleHotfix = true)
	{
		// Checks run in order and the first failing gate returns false. The gates are: system
		// initialised, data present, join count, app version, role conditions, the openIDsSet
		// block, open level and delayed hotfix. After that, per-function and per-activity special
		// cases apply, then the operations-activity rule, then the running state. Any exception is
		// logged and gives false.
		if (!hme.system.inited())
		{
			return false;
		}

		// needCanSee is overwritten to false here, so the final branch returns isRunning whatever
		// the caller passed.
		needCanSee=false;

		//必须有
		ActivityData activityData = _d.datas.get(id);
		if (activityData == null)
		{
			return false;
		}

		// makeConfig runs before the cast, so activityData.config is filled in when the gates read
		// it.
		activityData.makeConfig();
		try
		{
			GActivityConfig config=(GActivityConfig)activityData.config;

			//已参加过不能再参加
			if(config.joinCount > 0 && activityData.joinTimes >= config.joinCount)
			{
				return false;
			}


			//版本不满足
			int minV = config.getMinVersion();
			if(minV > 0 && ResourceInfoControl.getPackVersionData().appVersion < minV)
			{
				return false;
			}

			//角色不满足条件(开启条件只简单部分)
			if (!me.role.checkRoleConditions(config.joinConditions, needNotice))
			{
				return false;
			}

			//有主动关闭的
			if (_d.openIDsSet.contains(id))
			{
				return false;
			}

			int playerLevel = getActivityLevelLevel(useLastLevel);
			if (playerLevel < config.openLevel)
			{
				return false;
			}
			
			// The delayed-hotfix check applies only to running activities and can be turned off
			// with checkBundleHotfix.
			if (checkBundleHotfix && activityData.isRunning && !GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID, false))
			{
				return false;
			}

			switch (config.functionID)
			{
				case FunctionType.LUCKSPIN:
				{
					//幸运轮盘完成后不能再参加
					if (hme.luckSpin.CheckComplete(config.functionID))
					{
						return false;
					}

					break;
				}

				case 229:
				{
					// These function cases return the running state directly and skip the
					// remaining activity-id and operations-activity checks.
					return activityData.isRunning;
				}

				case FunctionType.ActivityDonateCoin:
				{
					return activityData.isRunning;
				}
				case FunctionType.FORTUNE_CLOVER:
				{
					if (hme.hsystem.getFuncSaveKeepIntInt(config.functionID) == 1)
					{
						return false;
					}
				}
				break;
				
				case 577:
				{
                    if (hme.operationsActivity1.CheckSmallAmountGiftPackFinish())
                    {
						return false;
                    }
				}
				break;

				case 945:
				{
					if (hme.pigSavingPot.GetPotId(945) <= 0)
					{
						return false;
					}
				}
				break;
			}

			switch (activityData.id)
			{
				case ActivityConfig.NEW_TOWER1:
				case ActivityConfig.NEW_TOWER2:
				case ActivityConfig.WORM_HOLE_NEW_TOWER2:
				case ActivityConfig.WORM_HOLE_NEW_TOWER3:
				{
					int towerCount = GActivityNewTowerConfig.getG(config.functionID).levelLevelIDs.Length;
					
					NewTowerFunOneData data = hme.newTower.getHPartData().funcDataMap.get(config.functionID);
					if(data != null && data.newTowerIndex >= towerCount)
					{
						break;
					}
				}
				break;
				case 411:
				{
					ActivityAdventureOneData oneData = hme.adventure.getHPartData().funcDataMap.get(config.functionID);
					if(oneData==null)
					{
						return false;
					}
				}
				break;
				
				case 437:
				{
					return activityData.isRunning && !HGameUI.activityLimitedTimeEntry.IsLastDayAllReward(524);
				}
				case 49:
				case 544:
				{
					return activityData.isRunning;
				}
				case ActivityConfig.ACTIVITY569_GIFT_PACK:
				{
					if (!hme.hfunc.isFunctionOpen(FunctionType.ACTIVITY569GIFT_PACK))
					{
						return false;
					}
					return activityData.isRunning;
				} 
				case 531:
				{
					ActivityBoxData boxFuncData = hme.activityBox.getHPartData().funcMap[config.functionID];
                    if (boxFuncData == null)
                       return false;
                    return activityData.isRunning && boxFuncData.isOpen;
				}

				case ActivityConfig.STAR_VANISH_ONE:
				{
					return activityData.isRunning && !hme.mainLevelCollect.allComplete(config.functionID);
				}
				
				case ActivityConfig.EXCAVATE_MAP:
				{
					return activityData.isRunning && hme.excavateMap.getHPartData().funcMap[config.functionID].isOpen;
				}

				case ActivityConfig.BUFF_ACTIVITY:
				{
					return activityData.isRunning && hme.buffActivity.GetBuffLastTimeByFunctionId(config.functionID) > 0;
				}
			}
			
			// Operations activities are joinable when operationsActivity1 reports the function
			// open and the activity is either visible or running. The cursed-tree gift pack is
			// excluded once its dataOne.endCharge is set.
			if (config.functionID > 0 && hme.operationsActivity1.isOperationsActivity(config.functionID))
			{
				if (activityData.id == ActivityConfig.CURSED_TREE_GIFT_PACK)
				{
					GiftPackNewTemplateFunOneData dataOne = hme.giftPackNewTemplate.getHPartData().funOneDataMap[config.functionID];
					if (dataOne != null)
					{
						if (dataOne.endCharge)
						{
							return false;
						}
					}
				}

				return hme.operationsActivity1.isOpen(config.functionID) && (activityData.isCanSee || activityData.isRunning);
			}

			switch (activityData.id)
			{
				case 40:
					return activityData.isRunning;
				case 448:
					bool isOpened=activityData.isRunning;
					return isOpened;
			}

			if (needCanSee)
			{
				return activityData.isCanSee || activityData.isRunning;
			}
			else
			{
				return activityData.isRunning;
			}
		}
		catch(Exception e)
		{
			Ctrl.errorLog("checkCanJoinActivityForG", activityData.config?.id,"strace:",e.StackTrace);
			return false;
		}

	}
	
	/// <summary>
	/// 检查是否可以参加活动(配置服相关，已参加)
	/// </summary>
	public bool checkCanJoinActivityForHasJoin(int id,bool needNotice = false,bool needCanSee=true, bool useLastLevel=false)
	{
		if (!hme.system.inited())
		{
			return false;
		}

		//必须有
		ActivityData activityData = _d.datas.get(id);
		if (activityData == null)
		{
			return false;
		}

		var isJoin=true;
		try
		{
			activityData.makeConfig();
			GActivityConfig config=(GActivityConfig)activityData.config;
			if (config.needJoin)
			{
				isJoin = hme.hfunc.hasJoinFuncByAcId(id);
			}
		}
		catch(Exception e)
		{
			Ctrl.errorLog("checkCanJoinActivityForIsJoin", activityData.config?.id,"strace:",e.StackTrace);
			return false;
		}

		if (isJoin)
		{
			return checkCanJoinActivityForG(id, needNotice,needCanSee, useLastLevel);
		}

		return false;
	}

	/// <summary>
	/// 检查是否可参加活动(配置服相关,未参加)
	/// </summary>
	public bool checkCanJoinActivityForNeedJoin(int id)
	{
		// Joinable by the full gate but not yet joined by the player.
		return checkCanJoinActivityForG(id) && !hme.hfunc.hasJoinFuncByAcId(id);
	}

	/// <summary>
	/// 检查是否可参加活动
	/// </summary>
	public bool checkCanJoinActivity(int id, bool needNotice)
	{
		//无参加数据
		if (_d?.datas == null)
		{
			return false;
		}

		ActivityData activityData = _d.datas.get(id);

		if (activityData == null)
		{
			me.warnLog("检查参加活动时，找不到活动", id);
			return false;
		}

		if (!activityData.isRunning)
		{
			return false;
		}

		ActivityConfig config = activityData.config;

		if (config == null)
			return false;

		//已参加过不能再参加
		if (config.joinCount > 0 && activityData.joinTimes >= config.joinCount)
			return false;

		//角色不满足条件(开启条件只简单部分)
		if (!me.role.checkRoleConditions(config.joinConditions, needNotice))
		{
			me.warnLog("检查参加活动时，进入条件不满足", id);
			return false;
		}

		return true;
	}

	/// <summary>
	/// True only for an activity that passes the same early gates as checkCanJoinActivityForG, is
	/// not running, and is marked visible. This is the preview state before the activity opens.
	/// </summary>
	public bool CheckActivityIsCanSee(int id, bool needNotice = false, bool useLastLevel = false)
	{
		ActivityData activityData = _d.datas.get(id);
		if (activityData == null)
		{
			return false;
		}

		GActivityConfig config = (GActivityConfig)activityData.config;

		//已参加过不能再参加
		if (config.joinCount > 0 && activityData.joinTimes >= config.joinCount)
			return false;

		//版本不满足
		int minV = config.getMinVersion();
		if (minV > 0 && ResourceInfoControl.getPackVersionData().appVersion < minV)
			return false;

		//角色不满足条件(开启条件只简单部分)
		if (!me.role.checkRoleConditions(config.joinConditions, needNotice))
		{
			return false;
		}

		//有主动关闭的
		if (_d.openIDsSet.contains(id))
		{
			return false;
		}

		//关卡等级不满足
		int playerLevel = getActivityLevelLevel(useLastLevel);
		if (playerLevel < config.openLevel)
		{
			return false;
		}

		if (activityData.isRunning)
		{
			return false;
		}

		return activityData.isCanSee;
	}
	
	/// <summary>
	/// Checks only role conditions and the current open level. Join counts, version and running
	/// state are ignored.
	/// </summary>
	public bool CheckConditions(int id)
	{
		//必须有
		ActivityData activityData = _d.datas.get(id);
		if (activityData == null)
		{
			return false;
		}
		
		GActivityConfig config=(GActivityConfig)activityData.config;
		
		//角色不满足条件(开启条件只简单部分)
		if (!me.role.checkRoleConditions(config.joinConditions))
		{
			return false;
		}

		//关卡等级不满足
		int playerLevel = getActivityLevelLevel(false);
		if (playerLevel < config.openLevel)
		{
			return false;
		}

		return true;
	}

	public void onOnUIShow(object obj)
	{
		int uiID = (int) obj;
		// Inside the lambda, return skips only the current config entry. The loop goes on with the
		// next one.
		GDynamicActivityTimeConfig.getGDic().forEachValue(v =>
		{
			if (v.openUIInit == uiID)
			{
				int activityID = GActivityConfig.getIDByFunctionID(v.funcID);
				if (activityID > 0)
				{
					// Activity 491 depends on store.IsDoubleRecharge instead of the activity being
					// open.
					if (activityID == 491)
					{
						if (!hme.store.IsDoubleRecharge())
						{
							return;
						}
					}
					else
					{
						if (!hme.hactivity.isActivityOpen(activityID))
						{
							return;
						}
					}
				}
				
				var data = _d.dynamicActivityTimeMap.get(v.funcID);
				if (data != null)
				{
					// An entry that is already initialised is not started again until onDaily
					// clears isInit for configs with zeroReset.
					if (data.isInit)
					{
						return;
					}
				}
				else
				{
					data = new DynamicActivityTimeOneData();
					data.initDefault();
					_d.dynamicActivityTimeMap.put(v.funcID, data);
				}

				data.isInit = true;
				// A UI-triggered start counts as the first trigger. DynamicActivityJoinInit and
				// getDynamicActivityLastTime increment the count instead.
				data.triggerTimes = 1;
				checkDynaminActivityTime(v.funcID);

				var oneCW = new OpenDynamicActivityCWData();
				oneCW.functionID = v.funcID;
				oneCW.data = data;
				// Each start or end-time change is sent as offline work carrying the function id
				// and the data object, and then stored through onOpenDynamicActivity.
				GameC.offline.addOfflineWork(oneCW);
				
				onOpenDynamicActivity(v.funcID, data);
			}
		});
	}

	/// <summary>
	/// The end time is now plus lastTime seconds, clamped to the next daily time when zeroEnd is
	/// set, and then clamped to the linked activity's end time. For example, now 1,000,000 ms plus
	/// 3600 s gives 4,600,000, and a next daily time of 3,000,000 cuts it to 3,000,000. Callers
	/// must put the map entry first, because it is read without a null check.
	/// </summary>
	private void checkDynaminActivityTime(int functionID)
	{
		GDynamicActivityTimeConfig config = GDynamicActivityTimeConfig.getG(functionID);
		var data = _d.dynamicActivityTimeMap.get(config.funcID);
		data.endTime = DateControl.getTimeMillis() +  TimeUtils.secondToMillisecond(config.lastTime);
		if (config.zeroEnd)
		{
			long time = DateControl.getNextDailyTime();
			if (data.endTime > time)
			{
				data.endTime = time;
			}
		}
		int activityID = GActivityConfig.getIDByFunctionID(config.funcID);
		if (activityID > 0)
		{
			long activityEndTime = GActivityConfig.getG(activityID).endTimeT.getNextTime();
			
			if (activityID == 491)
			{
				// When 491 is not joinable, the money-train fun event's end time is used as the
				// cap instead.
				if (!hme.hactivity.checkCanJoinActivityForG(491))
				{
					activityEndTime = hme.funEventGroup.getEventEndTime(FunEventType.ActivityMoneyTrain);
				}
			}
			
			if (data.endTime > activityEndTime)
			{
				data.endTime = activityEndTime;
			}
		}
	}

	public override void onDaily()
	{
		base.onDaily();
		
		// Daily reset for every stored entry that still has a config. zeroReset allows a new start
		// from the UI. zeroResetTriggerCD zeroes the end time so any cooldown has passed. The
		// trigger count always goes back to 0.
		_d.dynamicActivityTimeMap.forEach((k, v) =>
		{
			GDynamicActivityTimeConfig config = GDynamicActivityTimeConfig.getG(k);
			if (config != null)
			{
				if (config.zeroReset)
				{
					v.isInit = false;
				}
				if (config.zeroResetTriggerCD)
				{
					v.endTime = 0;
				}

				v.triggerTimes = 0;
			}
		});
	}

	/// <summary>
	/// Only for configs with joinInit. A missing entry can always start. A running entry (end time
	/// still ahead) cannot. An expired entry can start if the trigger limit is not reached and the
	/// cooldown has passed. For example, end time 10,000 with triggerCD 60 s is blocked until
	/// 70,000.
	/// </summary>
	public bool CheckDynamicActivityJoinInit(int funcID)
	{
		GDynamicActivityTimeConfig gConfig = GDynamicActivityTimeConfig.getG(funcID);
		if (gConfig == null)
		{
			return false;
		}
		if (!gConfig.joinInit)
		{
			return false;
		}

		var data = _d.dynamicActivityTimeMap.get(funcID);
		if (data == null)
		{
			return true;
		}

		if (data.endTime - DateControl.getTimeMillis() <= 0)
		{
			if (data.triggerTimes >= gConfig.triggerTimes)
			{
				return false;
			}

			if (gConfig.triggerCD > 0)
			{
				if (data.endTime + TimeUtils.secondToMillisecond(gConfig.triggerCD) > DateControl.getTimeMillis())
				{
					return false;
				}
			}

			return true;
		}

		return false;
	}

	public bool DynamicActivityJoinInit(int funcID)
	{
		if (CheckDynamicActivityJoinInit(funcID))
		{
			var data = _d.dynamicActivityTimeMap.get(funcID);
			if (data == null)
			{
				data = new DynamicActivityTimeOneData();
				data.initDefault();
				_d.dynamicActivityTimeMap.put(funcID, data);
			}

			data.isInit = true;
			// Unlike the UI path, a join adds to the existing count, so the limit in
			// CheckDynamicActivityJoinInit applies across joins.
			data.triggerTimes++;
			checkDynaminActivityTime(funcID);

			var oneCW = new OpenDynamicActivityCWData();
			oneCW.functionID = funcID;
			oneCW.data = data;
			GameC.offline.addOfflineWork(oneCW);
			
			onOpenDynamicActivity(funcID, data);
			return true;
		}

		return false;
	}

	public int getDynamicActivityTriggerCount(int funcID)
	{
		var data = _d.dynamicActivityTimeMap.get(funcID);
		if (data != null)
		{
			GDynamicActivityTimeConfig gConfig = GDynamicActivityTimeConfig.getG(funcID);
			if (gConfig == null)
			{
				return -1;
			}
			if (!data.isInit)
			{
				return -1;
			}
			// Remaining triggers, for example 3 allowed minus 1 used gives 2. Returns -1 when
			// there is no entry, no config or the entry is not initialised.
			return gConfig.triggerTimes - data.triggerTimes;
		}
		else
		{
			return -1;
		}
	}

	public long getDynamicActivityCDTime(int funcID)
	{
		var data = _d.dynamicActivityTimeMap.get(funcID);
		if (data != null)
		{
			GDynamicActivityTimeConfig gConfig = GDynamicActivityTimeConfig.getG(funcID);
			if (gConfig == null)
			{
				return 0;
			}
			if (!data.isInit)
			{
				return 0;
			}
			// Remaining cooldown in ms after an expired period: end time plus triggerCD minus now.
			// For example, end 10,000 with 60 s checked at 40,000 gives 30,000. The result turns
			// negative once the cooldown has passed. Returns -1 while running, when there is no
			// cooldown, or when there is no entry.
			if (data.endTime - DateControl.getTimeMillis() <= 0)
			{
				if (gConfig.triggerCD > 0)
				{
					return data.endTime + TimeUtils.secondToMillisecond(gConfig.triggerCD) - DateControl.getTimeMillis();
				}
			}
		}

		return -1;
	}
	
	/// <summary>
	/// Overwrites the end time of an existing entry and reports it as offline work. Function ids
	/// without an entry are ignored.
	/// </summary>
	public void ChangeEndDynamicTime(int funcID, long time)
	{
		var data = _d.dynamicActivityTimeMap.get(funcID);
		if (data != null)
		{
			data.endTime = time;
			var oneCW = new OpenDynamicActivityCWData();
			oneCW.functionID = funcID;
			oneCW.data = data;
			GameC.offline.addOfflineWork(oneCW);
			
			onOpenDynamicActivity(funcID, data);
		}
	}

	/// <summary>
	/// Returns the remaining ms of the current period. Reading can start a new period: an expired,
	/// non-joinInit entry within its trigger limit and past its cooldown gets a new end time, one
	/// more trigger and an offline report. The new remaining time is then returned.
	/// </summary>
	public long getDynamicActivityLastTime(int funcID)
	{
		var data = _d.dynamicActivityTimeMap.get(funcID);
		if (data != null)
		{
			GDynamicActivityTimeConfig gConfig = GDynamicActivityTimeConfig.getG(funcID);
			if (gConfig == null)
			{
				return 0;
			}
			if (!data.isInit)
			{
				return 0;
			}
			long time = data.endTime - DateControl.getTimeMillis();
			if (time <= 0)
			{
				if (data.triggerTimes >= gConfig.triggerTimes)
				{
					return 0;
				}

				if (gConfig.triggerCD > 0)
				{
					if (data.endTime + TimeUtils.secondToMillisecond(gConfig.triggerCD) > DateControl.getTimeMillis())
					{
						return 0;
					}
				}

				if (gConfig.joinInit)
				{
					return 0;
				}

				checkDynaminActivityTime(funcID);

				data.triggerTimes++;

				var oneCW = new OpenDynamicActivityCWData();
				oneCW.functionID = funcID;
				oneCW.data = data;
				GameC.offline.addOfflineWork(oneCW);
				
				onOpenDynamicActivity(funcID, data);
				time = data.endTime - DateControl.getTimeMillis();
			}

			return time;
		}

		return 0;
	}
	
	public void onOpenDynamicActivity(int functionID, DynamicActivityTimeOneData oneData)
	{
		_d.dynamicActivityTimeMap.put(functionID, oneData);
		// After storing the data, the linked activity id is passed to newTower.checkReset.
		hme.newTower.checkReset(GActivityConfig.getIDByFunctionID(functionID));
	}

	public bool IsActivityRunning(int id)
	{
		// Checked with contains first, so an unknown id gives false instead of dereferencing a
		// missing entry.
		if (!_d.datas.contains(id))
		{
			return false;
		}
		return _d.datas.get(id).isRunning;
	}
}
