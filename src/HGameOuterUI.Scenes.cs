/*
 * Runs the hall's scene transitions and shortcuts for the outer game UI. It moves into and out of
 * the personal adventure and new town modes by hiding or restoring hall nodes. It forwards
 * adventure calls to _adventure once that view is ready. It points the camera at the building or
 * NPC that owns the current building task. It queues icon flights from activity deltas, using
 * _isFlyingIcon so each flight can hold the next until it finishes. Entering a mode swaps
 * commonColumn to data 6, and quitting restores data 3, re-evaluates function-gated buttons and
 * flushes the cached function events.
 */
using UnityEngine;
using ShineEngine;
using GEnum;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using Game;
using Tripeaks.Game;
using Tripeaks.Utils;
using GameCfg;
using hotfix;

public partial class HGameOuterUI : HGameUIBase
{
	/// <summary>
	/// Returns at once through callback when actionId is zero or negative. Otherwise it locks
	/// building input and marks a task as running before handing three delegates to
	/// hme.hscene.addSwitchAction. The first delegate leaves the sub map, sets move state 3,
	/// dispatches the opened event and runs the action. The callback runs only inside the second
	/// delegate, after the action has finished.
	/// </summary>
	public void PlayAdventureAction(int actionId, System.Action callback = null) {
		if (actionId <= 0) {
			callback?.Invoke();
			return;
		}

		Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
		Singleton<BuildingTaskActionController>.Instance.isInTask = true;
		hme.hscene.addSwitchAction(() => {
			Singleton<SubMapControl>.Instance.ChangeOutSubMap((flag) => {
				HGameUI.gameOuter.changeMoveState(3);
				HGameC.player.dispatch(GameEvent.Hall_FinishedOpenSubMap);

				Singleton<BuildingTaskActionController>.Instance.Excute(actionId, null, true);
			});
		}, () => {
			// Reports not done while the state machine is switching or is in any state other than
			// BIG, so nothing is released during a transition.
			if (Singleton<GameStateMachine>.Instance.IsChangingState ||
				Singleton<GameStateMachine>.Instance.CurrentState != State.BIG){
				return false;
			}
			// Once the action ID is no longer running, this undoes the setup from the start: it
			// clears isInTask, unlocks input, sets move state 2, dispatches the finished event and
			// invokes callback. It then returns true.
			if (!Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId)) {
				Singleton<BuildingTaskActionController>.Instance.isInTask = false;
				Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
				HGameUI.gameOuter.changeMoveState(2);
				HGameC.player.dispatch(GameEvent.Hall_FinishedPlayBuildingAction);

				callback?.Invoke();
			}
			return !Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId);
		}, () => {
			// This third delegate returns true only when no floating window is shown.
			return !WinManager.Instance.HaveFloatWindow();
		}, true);
	}

	/// <summary>
	/// Each adventure wrapper in this group forwards only when _adventure.IsReady. Before that,
	/// void calls do nothing, getters return null and TryNotEnoughOpenEnergyPackage returns false.
	/// </summary>
	public void ShowAdventureBuildingHint(AdventureItemEntity entity, int cost) {
		if (_adventure.IsReady) {
			_adventure.ShowAdventureBuildingHint(entity, cost);
		}
	}

	public void ShowAdventureAimHint(AdventureItemEntity entity) {
		if (_adventure.IsReady) {
			_adventure.ShowAdventureAimHint(entity);
		}
	}

	public UIObject GetAdventureBoxRewardRoot() {
		if (!_adventure.IsReady) {
			return null;
		}
		return _adventure.GetAdventureBoxRewardRoot();
	}

	public UIElement_itemCommon2 GetAdventureBoxRewardItem() {
		if (!_adventure.IsReady) {
			return null;
		}
		return _adventure.GetAdventureBoxRewardItem();
	}

	public void RefreshAdventureScore(int delta) {
		if (_adventure.IsReady) {
			_adventure.RefreshAdventureScore(delta);
		}
	}

	public void ShowAdventureScoreReward(SList<ItemData> reward) {
		if (_adventure.IsReady) {
			_adventure.ShowScoreReward(reward);
		}
	}

	public UIObject GetAdventurePhaseNode() {
		if (!_adventure.IsReady) {
			return null;
		}
		return _adventure.GetAdventurePhaseNode();
	}

	public UIObject GetAdventureBoxScoreNode() {
		if (!_adventure.IsReady) {
			return null;
		}
		return _adventure.GetAdventureBoxScoreNode();
	}

	public void RefreshTaskList() {
		if (_adventure.IsReady) {
			_adventure.RefreshTaskList();
		}
	}

	public void HideAdventurePreItemPath() {
		if (_adventure.IsReady) {
			_adventure.HideAdventurePreItemPath();
		}
	}

	public void RefreshAdventurePhase(int delta) {
		if (_adventure.IsReady) {
			_adventure.RefreshAdventurePhase(delta);
		}
	}

	public void RefreshAdventureTime() {
		if (_adventure.IsReady) {
			_adventure.RefreshAdventureTime();
		}
	}

	public bool TryNotEnoughOpenEnergyPackage() {
		return _adventure.IsReady ? _adventure.TryNotEnoughOpenEnergyPackage() : false;
	}

	public GameObject GetAdventureBuildingClearEffect() {
		if (_adventure.IsReady) {
			return _adventure.GetBuildingClearEffect();
		}
		return null;
	}

	public GameObject GetAdventureItemTailEffect() {
		if (_adventure.IsReady) {
			return _adventure.GetItemTailEffect();
		}
		return null;
	}

	public UIObject ShowAdventureBuildingClearEffect(Vector3 pos) {
		if (_adventure.IsReady) {
			return _adventure.ShowBuildingClearEffect(pos);
		}
		return null;
	}

	public void ShowAdventureUiMask() {
		if (_adventure.IsReady) {
			_adventure.ShowUiMask();
		}
	}

	public void HideAdventureUiMask() {
		if (_adventure.IsReady) {
			_adventure.HideUiMask();
		}
	}

	public void EnterAdventureFinish() {
		if (_adventure.IsReady) {
			_adventure.EnterAdventureFinish();
		}
	}

	private void OnGuideComplete(object obj) {
		if (_adventure.IsReady) {
			_adventure.OnGuideComplete(obj);
		}
	}

	public void AdventureShowSearchBoxButton() {
		if (_adventure.IsReady) {
			_adventure.ShowSearchBoxButton();
		}
	}

	public void RefreshEnergyPackRedPoint() {
		if (_adventure.IsReady) {
			_adventure.RefreshEnergyPackRedPoint();
		}
	}

	public void RefreshEnergyTaskRedPoint() {
		if (_adventure.IsReady) {
			_adventure.RefreshEnergyTaskRedPoint();
		}
	}

	/// <summary>
	/// Passes the model transform as both of the first two arguments, plus the top canvas, to set
	/// up movement for the personal adventure mode.
	/// </summary>
	public void LteMoveCtrl() {
		hMoveCtrl.InitLte(_model.transform, _model.transform, topCanvasTrans);
	}

	/// <summary>
	/// Starts the enter flow through LteFbControl, then fires the activity button guide flow tagged
	/// "OnClickLte".
	/// </summary>
	private void OnClickLte() {

		Singleton<LteFbControl>.Instance.ClickEnterLteFb();
		GameC.guide.triggerEvent(GEnum.Flow.Canvas_Button_Effect_Activity, new object[] { "OnClickLte" });
	}

	/// <summary>
	/// Hides the hall widgets, stops the left activity scroll and the snow, and then shows the
	/// shared _model.lte container before _lte.Enter. The right scroll, email, battle pass and
	/// Level are left as they are. EnterNewTown hides those as well.
	/// </summary>
	public void EnterLteFb() {
		HGameUI.commonColumn.ChangeToDataById(6);
		_model.Node_drawers.setActive(false);
		_model.bottomGroup.setActive(false);
		_model.Node_quickTask.setActive(false);
		_model.spin_btnSpin.setActive(false);
		_model.dlc.setActive(false);
		_model.adv.setActive(false);
		_model.Button_open.setActive(false);
		_model.Node_lte.setActive(false);
		_model.Node_newTown.setActive(false);
		changeMoveState(3);
		refreshBtnPlayActivityIcon();
		gameOuterActivity.setLeftScrollActive(false);
		ShowSnow(false);
		_model.lte.setActive(true);
		_lte.Enter(null);
	}

	/// <summary>
	/// Restores the hall after personal adventure. Email, adventure and new town entries are shown
	/// only if hme reports them open. Function events cached in m_cacheFunction during the mode are
	/// popped in order and then cleared, so each one pops once. _lte.Quit runs before the shared
	/// container is hidden.
	/// </summary>
	public void QuitLteFbScene() {
		HGameUI.commonColumn.ChangeToDataById(3);
		_model.Node_drawers.setActive(true);
		gameOuterActivity?.setLeftScrollActive(true);
		gameOuterActivity?.setRightScrollActive(true);
		_model.bottomGroup.setActive(true);
		_model.Node_quickTask.setActive(true);
		_model.spin_btnSpin.setActive(true);
		_model.Button_open.setActive(true);
		_model.Activity_Left.setActive(true);
		_model.Level.setActive(true);
		_model.Button_email.setActive(hme.hmail.showQuickMail());
		_model.Node_lte.setActive(hme.func.isFunctionOpen(GameEvent.Function_Personal_Adventure));
		_model.Node_newTown.setActive(hme.func.isFunctionOpen(GameEvent.Function_NewTown));
		_model.battlePass.setActive(true);
		RefreshBattlePass();
		m_cacheFunction.forEach(functionEventId => { PopFuncEventWin(functionEventId); });
		m_cacheFunction.clear();
		SetHarvest();
		GameC.redPoint.refreshOne((int)GEnum.RedPointTypeEnum.Achieve);
		ClearDlcTick();
		changeMoveState(3);
		refreshBtnPlayActivityIcon();
		RefScrollActivity();
		Singleton<DlcControl>.Instance.CheckShowDlcFreeView();
		_lte.Quit();
		_model.lte.setActive(false);
	}

	private void OnClickLteBp() {
		_lte.OnClickLteBp();
	}

	public void RefreshLteAd() {
		_lte.RefreshLteAd();
	}

	public void ShowLteRewardAllEffect(bool isShow)
	{
		_lte.ShowLteRewardAllEffect(isShow);
	}

	public void ShowLteRewardAllTime(string text, bool isRed)
	{
		_lte.ShowLteRewardAllTime(text, isRed);
	}

	public void ShowHarvestCoinFrom()
	{
		_lte.ShowHarvestCoinFrom();
	}

	private void RefreshFruitSlotFreeAdIcon()
	{
		_lte.RefreshFruitSlotFreeAdIcon();
	}

	public void RefreshLteBtnReceiveAward()
	{
		_lte.RefreshLteBtnReceiveAward();
	}

	public void RefreshLteFbLeftList() {
		_lte.RefreshLteFbLeftList();
	}

	public void RefreshLteFbRightList() {
		_lte.RefreshLteFbRightList();
	}

	/// <summary>
	/// Hides only the adventure, DLC and snow elements and changes nothing else in the hall layout.
	/// </summary>
	public void EnterLteRoom() {
		_model.adv.setActive(false);
		_model.dlc.setActive(false);
		ShowSnow(false);
	}

	public void OnPersonalAdventureFurnitureLevelUp() {
		Singleton<LteFbControl>.Instance.RefreshRoomList();
	}

	public void OnPersonalAdventureReceiveAward() {
		Singleton<LteFbControl>.Instance.RefreshRoomList();
		Singleton<LteFbControl>.Instance.RefreshFbList();
	}

	public void OnPersonalAdventureUnlockRoom() {
		Singleton<LteFbControl>.Instance.RefreshRoomList();
	}

	public void OnPersonalAdventureUnlockFurniture() {
		Singleton<LteFbControl>.Instance.RefreshRoomList();
	}

	/// <summary>
	/// After a merge, this refreshes the room and copy lists, switches the controller status, and
	/// then rebuilds the right activity group and both side lists so they show the new state.
	/// </summary>
	public void OnFunctionBuildingMerge() {
		Singleton<LteFbControl>.Instance.RefreshRoomList();
		Singleton<LteFbControl>.Instance.RefreshFbList();
		Singleton<LteFbControl>.Instance.SwitchStatus();
		gameOuterActivity.refreshRightGroup();

		RefreshLteFbLeftList();
		RefreshLteFbRightList();
	}

	public void OnFunctionBuildingRefresh() {
		// Closes the building class panel before refreshing, so it does not stay open over data
		// that has changed.
		HGameUI.buildClass.hide();

		Singleton<LteFbControl>.Instance.RefreshRoomList();
		Singleton<LteFbControl>.Instance.RefreshFbList();
		gameOuterActivity.refreshRightGroup();

		RefreshLteFbLeftList();
		RefreshLteFbRightList();
	}

	public void OnReceiveLteRoomReward(object obj) {
		// Payloads that are not an SList<ItemData>, including null, are ignored.
		if (!(obj is SList<ItemData> list)) {
			return;
		}
		Singleton<LteFbControl>.Instance.OnReceiveLteRoomReward(list);
	}

	public void OnReceiveFunctionBuildingReward(object obj) {
		if (!(obj is SList<ItemData> list)) {
			return;
		}
		Singleton<LteFbControl>.Instance.OnReceiveFunctionBuildingReward(list);
	}

	/// <summary>
	/// The getter is also true whenever the tutorial is guiding. Setting it to false therefore has
	/// no effect while GGameC.tutorial.IsGuide holds.
	/// </summary>
	public bool IsGuidingNewTown {
		get { return _isGuidingNewTown || GGameC.tutorial.IsGuide; }
		set { _isGuidingNewTown = value; }
	}

	public void NewTownMoveCtrl() {
		hMoveCtrl.InitNewTown(_model.transform, _model.transform, topCanvasTrans);
	}

	/// <summary>
	/// When the player is offline, guiding, or due a guided entry, this enters directly and clears
	/// the pending guided entry. Otherwise it checks, in order, for a pending third-layer lottery,
	/// then claims a reward, then plain entry.
	/// </summary>
	private void OnClickNewTown() {
		int templateId = GameEvent.Function_NewTown;
		if (!hme.hsystem.checkOnline(true) || IsGuidingNewTown || IsNeedGuideEnterNewTown) {
			GameC.guide.triggerEvent(GEnum.Flow.Canvas_Button_Effect_Activity, new object[] { "OnClickNewTown" });
			Singleton<NewTownControl>.Instance.ClickEnterNewTown(templateId);
			IsNeedGuideEnterNewTown = false;
			return;
		}

		// _canClickNewTown is reset to false when a reward is claimed below. The coin flight
		// callbacks in OnNewTownGotReward set it back to true, which stops repeated claims while
		// coins are still flying.
		if (!_canClickNewTown) {
			return;
		}

		long cooldown1 = hme.newTown.GetNewTownGetRewardCooldown(templateId, 1); // 单数层奖励冷却时间
		long cooldown2 = hme.newTown.GetNewTownGetRewardCooldown(templateId, 2); // 双数层奖励冷却时间
		// Restarts the delayed coin refresh before any reward claim or entry.
		hme.hrole.delayRefreshCoin.reStart();

		// 有第三层待抽奖则进入活动直接3阶段
		if (hme.newTown.CheckNewTownLottery(templateId)) {
			hme.newTown.IsNeedReward3 = true;
			Singleton<NewTownControl>.Instance.ClickEnterNewTown(templateId);
			return;
		}

		// A reward is claimed if either cooldown has run out. The layer sent is 1 while
		// newTown_reward1 is visible and 2 otherwise.
		if (cooldown1 <= 0 || cooldown2 <= 0) {
			hme.newTown.GetReward(templateId, _model.newTown_reward1.gameObject.activeSelf ? 1 : 2);
			_canClickNewTown = false;
		} else {
			Singleton<NewTownControl>.Instance.ClickEnterNewTown(templateId);
		}
	}

	/// <summary>
	/// Hides more of the hall than EnterLteFb, including email, both battle pass views, Level and
	/// the right scroll. It reuses the same _model.lte container before _newTown.Enter.
	/// </summary>
	public void EnterNewTown() {
		HGameUI.commonColumn.ChangeToDataById(6);
		_model.Node_drawers.setActive(false);
		_model.bottomGroup.setActive(false);
		_model.Node_quickTask.setActive(false);
		_model.spin_btnSpin.setActive(false);
		_model.dlc.setActive(false);
		_model.adv.setActive(false);
		_model.Button_email.setActive(false);
		_model.Button_open.setActive(false);
		_model.battlePass.setActive(false);
		_battlePassProGameOuterView.SetActive(false);
		_model.Node_lte.setActive(false);
		_model.Node_newTown.setActive(false);
		_model.Level.setActive(false);
		changeMoveState(3);
		refreshBtnPlayActivityIcon();
		gameOuterActivity.setLeftScrollActive(false);
		gameOuterActivity.setRightScrollActive(false);
		ShowSnow(false);
		_model.lte.setActive(true);
		_newTown.Enter(null);
	}

	/// <summary>
	/// Mirrors QuitLteFbScene for the new town. It restores the hall, flushes the cached function
	/// events once, and calls _newTown.Quit before hiding the shared container.
	/// </summary>
	public void QuitNewTownScene() {
		HGameUI.commonColumn.ChangeToDataById(3);
		_model.Node_drawers.setActive(true);
		gameOuterActivity?.setLeftScrollActive(true);
		gameOuterActivity?.setRightScrollActive(true);
		_model.bottomGroup.setActive(true);
		_model.Node_quickTask.setActive(true);
		_model.spin_btnSpin.setActive(true);
		_model.Button_open.setActive(true);
		_model.Activity_Left.setActive(true);
		_model.Level.setActive(true);
		_model.Button_email.setActive(hme.hmail.showQuickMail());
		_model.Node_lte.setActive(hme.func.isFunctionOpen(GameEvent.Function_Personal_Adventure));
		_model.Node_newTown.setActive(hme.func.isFunctionOpen(GameEvent.Function_NewTown));
		_model.battlePass.setActive(true);
		RefreshBattlePass();
		_model.Level.setActive(true);
		m_cacheFunction.forEach(functionEventId => { PopFuncEventWin(functionEventId); });
		m_cacheFunction.clear();
		SetHarvest();
		GameC.redPoint.refreshOne((int)GEnum.RedPointTypeEnum.Achieve);
		ClearDlcTick();
		changeMoveState(3);
		refreshBtnPlayActivityIcon();
		RefScrollActivity();
		Singleton<DlcControl>.Instance.CheckShowDlcFreeView();
		_newTown.Quit();
		_model.lte.setActive(false);
	}

	/// <summary>
	/// Expects an int[] whose first element is the unlocked room ID. Any other payload, or an empty
	/// array, is ignored.
	/// </summary>
	private void OnNewTownUnlockRoom(object obj) {
		if (!(obj is int[] tmp)) {
			return;
		}
		if (tmp.Length < 1) {
			return;
		}
		int roomId = tmp[0];
		Singleton<NewTownControl>.Instance.OnUnlockRoom(roomId);
	}

	/// <summary>
	/// Expects the payload { roomId, layerNum, flagAll }. Arrays shorter than 3 are dropped. Inside
	/// the new town, the controller and the view handle the reward instead of the hall flight.
	/// </summary>
	private void OnNewTownGotReward(object obj) {
		if (!(obj is int[] tmp)) {
			return;
		}
		if (tmp.Length < 3) {
			return;
		}
		int roomId = tmp[0];
		int layerNum = tmp[1];
		int flagAll = tmp[2];

		// 在新城界面内
		if (Singleton<NewTownControl>.Instance.IsInNewTown) {
			Singleton<NewTownControl>.Instance.OnGotReward(roomId, layerNum, flagAll);
			_newTown.OnGotReward(roomId, layerNum, flagAll);
			return;
		}

		DIntData val;
		SList<ItemData> rewards = new SList<ItemData>();
		// Layer 0 gathers both layers' currencies, so two items are added. Layers 1 and 2 add only
		// that layer's currency and also show the third-stage hint. Any other layer leaves the
		// list empty.
		switch (layerNum) {
			case 0:
				val = hme.newTown.GetNewTownRewardCurrencyNum(roomId, 1);
				rewards.add(hme.hbag.createItem(GCurrencyConfig.getG(val.key).bindItemID, val.value));
				val = hme.newTown.GetNewTownRewardCurrencyNum(roomId, 2);
				rewards.add(hme.hbag.createItem(GCurrencyConfig.getG(val.key).bindItemID, val.value));
				break;
			case 1:
			case 2:
				val = hme.newTown.GetNewTownRewardCurrencyNum(roomId, layerNum);
				rewards.add(hme.hbag.createItem(GCurrencyConfig.getG(val.key).bindItemID, val.value));

				gameOuterActivity.ShowNewTownReward3Stage(roomId, layerNum);
				break;
		}

		// One coin flight starts from the new town button for each reward. Each flight's callback
		// refreshes the entry and re-enables clicks, so with two rewards this happens twice. An
		// empty list refreshes the entry with no flight and leaves _canClickNewTown unchanged.
		if (rewards.Count > 0) {
			Vector3 rewardStartPos = GetLocalPosByWorldPos(_model.Button_newTown.transform.position);
			for (int i = 0; i < rewards.Count; i++) {
				HGameUI.commonColumn.FlyCoinReward(rewardStartPos, () => {
					gameOuterActivity.RefreshNewTownEntry();
					_canClickNewTown = true;
				});
			}
		} else {
			gameOuterActivity.RefreshNewTownEntry();
		}
	}

	/// <summary>
	/// When show is true, the button scales from 0 up to 1.5 over 0.5 s and then back to 1 over
	/// another 0.5 s, and callback fires after about 1 s. When show is false, the node is hidden
	/// and callback is never invoked.
	/// </summary>
	public void ShowNewTownEntry(bool show, System.Action callback = null) {
		_model.Node_newTown.setActive(show);
		if (show) {
			_model.Button_newTown.transform.transform.localScale = Vector3.zero;
			_model.Button_newTown.transform.DOScale(1.5f, 0.5f)
				.OnComplete(() => {
					_model.Button_newTown.transform.DOScale(1f, 0.5f)
						.OnComplete(() => { callback?.Invoke(); });
				});
		}
	}

	public UIObject GetFunctionBuildingBoxRewardRoot() {
		return _model.functionBuildingBoxReward;
	}

	public UIObject GetItemCommon2Element() {
		return _model.itemCommon2;
	}

	/// <summary>
	/// The cast needs args to be an int[] with at least one element. Any other payload throws here.
	/// </summary>
	void onFuncRefreshSubsectionPageShow(object args) {
		int functionId = ((int[])args)[0];
		//判断有么有对应的活动也显示
		if (functionId != GameEvent.Function_ActMonopoly) {
			return;
		}

		if (functionId != GameEvent.Function_SlotTigger) {
			return;
		}
		hme.monoply.ViewRankList();
		hme.tiggerSlots.ViewRankList();
	}

	// 刷新排行榜中功能没关闭
	void OnFuncRefreshRank(object args) {
		// Needs a boxed int. The activity scroll is rebuilt only for subsection-rank functions.
		if (!(args is int functionId)) {
			return;
		}

		if (hme.subsectionRank.isSubsectionFunction(functionId)) {
			RefScrollActivity();
		}
	}

	/// <summary>
	/// Focuses the camera on whoever owns the first current building task. The task panel opens, or
	/// the prosperity path shows if the task's unLockProsperity level has not been reached, before
	/// any camera move.
	/// </summary>
	private void BtnTaskShotCut() {
		HGameUI.sceneTips.onRefreshBuildingTask();
		// DLC任务
		if (Singleton<DlcControl>.Instance.isInDlc) {
			List<GBuildingDlcTaskConfig> curBuildingTask = Singleton<DlcControl>.Instance.CurBuildingTasks;
			if (curBuildingTask.Count > 0) {
				var task = curBuildingTask[0];
				var limitLv = task.unLockProsperity;
				if (hme.building.getHPartData().curProsperityLv >= limitLv) {
					HGameUI.functionGroupTaskInMap.Open(false, new object[] { false, task });
				} else {
					HGameUI.prosperityWay.ShowWayOrLevelUp(task.id);
				}
				// The accepted-task entry for this DLC gives the owner index. An owner key of 1
				// means a building found by group and room ID, and key 2 means an NPC. Other keys
				// move nothing.
				var indexInArr = HGameC.player.dlc.getHPartData().dlcs[Singleton<DlcControl>.Instance.currentDlcBuildConfig.id].acceptTasks[task.id];

				if (task.owners[indexInArr].key == 1) {
					var itemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(task.buildingID2s[indexInArr], task.owners[indexInArr].value);
					OnBuildItemMove(itemEntity);
				} else if (task.owners[indexInArr].key == 2) {
					var charater = Singleton<CharaterControl>.Instance.GetNpcEntityById(task.owners[indexInArr].value);
					OnCharactorMove(charater);
				}
			}
			else {
				HGameUI.getTips().showText(GTextEnum.Treehouse_tips);
				return;
			}
		}
		else {
			var curBuildingTask = hotfix.BuildingTaskUtil.CurBuildingTasks;
			if (curBuildingTask.Count > 0) {
				var task = curBuildingTask[0];
				var limitLv = task.unLockProsperity;
				if (hme.building.getHPartData().curProsperityLv >= limitLv) {
					HGameUI.functionGroupTaskInMap.Open(false, new object[] { false, task });//关键任务
				} else {
					HGameUI.prosperityWay.ShowWayOrLevelUp(task.id);
				}
				int indexInArr;

				if (task.subMapId > 0)
				{
					// If the task belongs to a sub map the player is not currently in, the camera
					// goes to that sub map's entry instead of the owner. The first entry building
					// that exists is used, and the method returns without focusing the owner or
					// running the diamond guide.
					if (!Singleton<SubMapControl>.Instance.IsInSubMap || Singleton<SubMapControl>.Instance.MainConfig.id != task.subMapId)
					{
						var subMapConfig = GBuildingSubMapMainConfig.getG(task.subMapId);
						if (subMapConfig == null)
						{
							Ctrl.errorLog($"任务所属子地图配置错误 task:{task.id} subMap:{task.subMapId}");
							return;
						}

						var buildIdArr = subMapConfig.entryBuildId;
						foreach (var buildId in buildIdArr)
						{
							var itemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityForce(buildId);
							if (itemEntity != null)
							{
								// An entry building without an anchor cannot be targeted. The
								// camera instead moves to the config's cameraPosition, reading
								// element 0 as x and element 1 as z at height 0, and then the
								// method returns.
								if (itemEntity.Anchor == null)
								{
									Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(new Vector3(subMapConfig.cameraPosition[0], 0, subMapConfig.cameraPosition[1]));
									break;
								}

								OnBuildItemMove(itemEntity);
								return;
							}
						}

						return;
					}
				}
				else if (task.subMapId <= 0 && Singleton<SubMapControl>.Instance.IsInSubMap)
				{
					foreach (var buildId in Singleton<SubMapControl>.Instance.MainConfig.exitBuildId)
					{
						var itemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityForce(buildId);
						if (itemEntity != null)
						{
							OnBuildItemMove(itemEntity);
							return;
						}
					}

					return;
				}
				
				indexInArr = hme.building.getHPartData().acceptTasks[task.id];

				if (task.owners[indexInArr].key == 1)
				{
					var itemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(
						task.buildingID2s[indexInArr], task.owners[indexInArr].value);
					OnBuildItemMove(itemEntity);
				}
				else if (task.owners[indexInArr].key == 2)
				{
					var charater = Singleton<CharaterControl>.Instance.GetNpcEntityById(task.owners[indexInArr].value);
					OnCharactorMove(charater);
				}

				// During the tutorial levels, if the player holds enough diamonds for this owner's
				// costStar, the finish-with-diamond guide fires after 1200 ms, which gives the
				// camera time to move.
				if (gameLevel <= GGlobal.gameOuterTutorialMaxLevel)
				{
					var index = HGameC.player.building.getHPartData().acceptTasks[task.id];
					if (HGameC.player.role.hasCurrency(GEnum.CurrencyId.Diamond, task.costStar[index]))
					{
						setTimeOut(() => { GameC.guide.triggerEvent(GEnum.Flow.Building_Task_Click_Finish_With_Diamond); }, 1200);
					}
				}
			}
			else {
				// With no tasks left, this walks taskEndHero in order and focuses the first NPC
				// whose keep string is still empty. If that NPC or its transform is missing, or
				// every entry has already been shown, the all-tasks-finished tip appears instead.
				int num = GGlobal.taskEndHero.Length;
				for (int i = 0; i < num; i++) {
					int type = GGlobal.taskEndHero[i].key;
					if (string.IsNullOrEmpty(HGameC.player.system.getKeepString($"taskend_tipstate{type}"))) {
						var itemEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(type);
						if (itemEntity == null || itemEntity.transform == null)
						{
							HGameUI.getTips().showText(GTextEnum.Finish_all_task_tip);
							return;
						}
						OnCharactorMove(itemEntity);
						return;
					}
				}
				HGameUI.getTips().showText(GTextEnum.Finish_all_task_tip);
			}
		}
	}

	/// <summary>
	/// Items without an anchor are focused through their room, found from the item config's roomId.
	/// Anchored items are focused directly, and their star is shown if they have a
	/// BuildSubMapComponent.
	/// </summary>
	private void OnBuildItemMove(BuildItemEntity buildItemEntity)
	{
		if (buildItemEntity == null) { return; }

		if (null == buildItemEntity.Anchor)
		{
			var buildConfig = GBuildingItemConfig.getG(buildItemEntity.itemID);
			var roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(buildConfig.roomId);
			Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(roomEntity.transform.position);
			return;
		}
		
		Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(buildItemEntity.Anchor.transform.position);
		buildItemEntity.GetComponent<BuildSubMapComponent>()?.ShowStar(true);
	}

	private void OnCharactorMove(CharaterEntity entity)
	{
		if (entity == null || entity.transform == null) { return; }

		// Backs the camera off along forward by distY / tan 30°, which is about 1.732 × distY. For
		// example, a y-term of -10 gives distY 10 and moves the target about 17.32 units back,
		// plus BuildTaskRoleUpOffsetX to the right.
		var distY = Mathf.Abs(entity.transform.position.y - 43.3f + BuildNewConst.BuildTaskRoleUpOffsetY);
		Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(entity.transform.position + Vector3.right * BuildNewConst.BuildTaskRoleUpOffsetX -
			distY / Mathf.Tan(Mathf.Deg2Rad * 30f) * Vector3.forward);
	}

	#region 图标飞到左侧活动或者玩法

	/// <summary>
	/// Runs only in the main hall and once hMoveCtrl exists. One switch action is queued for each
	/// positive activity ID that has a positive delta.
	/// </summary>
	public void CheckIconsFly() {
		if (hMoveCtrl == null) {
			return;
		}

		if (!hme.hscene.isMainHall()) {
			return;
		}

		int[] keys = hme.hrole.activityDeltaNum.getKeys();
		for (int i = 0; i < keys.Length; i++) {
			int deltaId = keys[i];
			if (deltaId > 0 && hme.hrole.activityDeltaNum[deltaId] > 0) {
				// 避免多个图标飞行时，奖励不能飞到左侧入口的情况
				if (!GGlobal.gameOuterFlySameTime) {
					_isFlyingIcon.put(deltaId, true);
				}
				hme.hscene.addSwitchAction(() => { FlyIcon(deltaId); },
					() => {
						// Returns true once the delta is spent or the ID is not tracked. Otherwise
						// it returns true only when the tracked flag is false.
						return hme.hrole.activityDeltaNum[deltaId] > 0 ? _isFlyingIcon.contains(deltaId) ? !_isFlyingIcon[deltaId] : true : true;
					}, false);
			}
		}
	}

	/// <summary>
	/// Skins stay pending until the flight to the wardrobe function finishes. Only then are they
	/// cleared.
	/// </summary>
	public void CheckWardrobeIconFly() {
		if (hme.wardrobe.getTmpRewardSkin().Count > 0) {
			HGameUI.gameOuter.FlyIconToFunction(FunctionEventId.Function_1501, hme.wardrobe.GetTmpRewardIcons(), Vector3.one * 2,
				() => { hme.wardrobe.clearTmpRewardSkin(); });
		}
	}

	/// <summary>
	/// Specific activity IDs map to fixed icon sources. For other IDs the checks run in order:
	/// treasure activities use the treasure item icon unless a hunt config supplies viewShowIcon,
	/// then subsection rank, then emigrated competition, and finally the collect-exchange icon.
	/// </summary>
	private string GetFlyIcon(int deltaId) {
		var icon = System.String.Empty;
		GActivityConfig conf = GActivityConfig.getG(deltaId);
		switch (deltaId) {
			case 445:
				icon = hme.winningStreakRank.GetScoreIcon(GEnum.AwardExchangeEnum.WinningScoreExchange);
				break;
			case 489:
				icon = hme.diyCollect.GetScoreIcon(GEnum.AwardExchangeEnum.OneCoinExchange);
				break;
			case 511:
				icon = hme.diyCollect.GetScoreIcon(GEnum.AwardExchangeEnum.ExchangeDiyFourType);
				break;
			case 546:
				icon = GCurrencyConfig.getG((int)CurrencyId.Diamond).icon;
				break;
			default:
				if (GGlobal.treasureActivityIds.Contains(deltaId)) {
					icon = ItemConfig.get(GGlobal.itemIdTreasure).icon;
					GActivityTreasureHuntConfig treasureShow = GActivityTreasureHuntConfig.getG(conf.functionID);
					if(treasureShow != null)
					{
						icon = treasureShow.viewShowIcon;
					}
				} else if (hme.subsectionRank.isOnlySubSectionActivityAndWinning(deltaId)) {
					icon = GSubsectionRankConfig.getG(conf.functionID).desIcon;
				} else if (hme.emigratedCompetition.CheckIsEmigratedCompetitionFlyIcon(deltaId)) {
					icon = hme.emigratedCompetition.GetScoreIconByActivityId(deltaId);
				} else {
					icon = HGameC.player.collectExchange.getItemIcon(conf.functionID);
				}
				break;
		}

		return icon;
	}

	/// <summary>
	/// The delta is read and removed first, so each amount is flown only once. Every exit clears
	/// the _isFlyingIcon mark, which frees queued icons waiting in CheckIconsFly. A successful
	/// flight clears it in its completion callback, and an exception clears it after logging.
	/// </summary>
	private void FlyIcon(int deltaId) {
		try {
			var val = hme.hrole.activityDeltaNum[deltaId];
			hme.hrole.activityDeltaNum.remove(deltaId);
			if (val <= 0) {
				_isFlyingIcon.remove(deltaId);
				return;
			}

			var conf = GActivityConfig.getG(deltaId);
			if (conf == null) {
				_isFlyingIcon.remove(deltaId);
				return;
			}

			string icon = GetFlyIcon(deltaId);
			int fId2 = deltaId;
			if (!string.IsNullOrEmpty(icon)) {
				FlyIconToLeftList(fId2, val, icon, () => {
					_isFlyingIcon.remove(deltaId);
				});
				return;
			} else {
				_isFlyingIcon.remove(deltaId);
			}
		}
		catch (System.Exception e)
		{
			Ctrl.errorLog(e);
			_isFlyingIcon.remove(deltaId);
		}
	}

	#endregion

	/// <summary>
	/// Refreshes the left group now and again after 1000 ms.
	/// </summary>
	public void refreshActivityGroup() {
		gameOuterActivity.refreshLeftGroup();
		setTimeOut(() => {
			gameOuterActivity.refreshLeftGroup();
		} , 1000);
	}

	public void RefreshRightGroup() {
		gameOuterActivity.refreshRightGroup();
	}

	public void RefScrollActivity() {
		if (gameOuterActivity != null) {
			gameOuterActivity.RefScrollActivity();
		}
	}

	public void firstAddToLeftGroup(int functionId, bool isActivity) {
		if (gameOuterActivity != null) {
			gameOuterActivity.firstAddToLeftGroup(functionId, isActivity);
		}
	}

	public void LeftGroupMoveToTarget(int functionId, bool isActivity) {
		gameOuterActivity?.LeftGroupMoveToTarget(functionId, isActivity);
	}

	/// <summary>
	/// Both play-button badges are hidden first and stay hidden during a nightmare level or an
	/// adventure. Last win takes priority over wild hunt. Its icon uses lastWinAddZeroHand when the
	/// added hand count is zero or less, and otherwise the icon of the item for that count.
	/// </summary>
	private void refreshBtnPlayActivityIcon() {
		_model.Image_lastWin.setActive(false);
		_model.Image_wildHunt5.setActive(false);

		if (Singleton<CardConditionUtil>.Instance.hasNightmareLevel()) {
			return;
		}

		if (Singleton<AdventureControl>.Instance.IsInAdventure) {
			return;
		}
		
		if (hme.hactivity.checkCanJoinActivityForG(GEnum.ActivityItem.Hall_Last_Win, false)) {
			_model.Image_lastWin.setActive(true);
			int num =  me.phasedAward.getLastWinAddHandWinTimes();
			string item;
			if (num <= 0) {
				item = GGlobal.lastWinAddZeroHand;
			} else {
				item = ItemConfig.get(me.phasedAward.getLastWinAddHandWinItemId(num)).icon;
			}
			_model.icon_lastWin.load(item);
			return;
		}

		if (hme.hactivity.checkCanJoinActivityForG(GEnum.ActivityItem.Hall_WildHunt, false)) {
			_model.Image_wildHunt5.setActive(true);
			return;
		}
	}

    /// <summary>
    /// Always returns false for this UI.
    /// </summary>
    public override bool escHide()
    {
		return false;
    }

	/// <summary>
	/// Exposes setTimeOut to callers outside the class and returns whatever it returns.
	/// </summary>
	public int uiSetTimeOut(System.Action func, int delay)
    {

		return setTimeOut(func, delay); ;
    }
}
